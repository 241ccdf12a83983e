/*
 * Declares a component whose only member is an empty public constructor.
 */
using UnityEngine;

public class TODO : MonoBehaviour
{
	public TODO() 
	{
    }

}
