using Rewired; // required for Attributes
using System.Collections; // required for IEnumerator
namespace Rewired {
    /// <summary>
    /// The FlightPedals Joystick Map Template interface.
    /// 
    /// Learn more about Templates and how they can make your game smarter: 
    /// Manual: https://guavaman.com/projects/rewired/docs/InputManager.html#InputManager_JoystickTemplates
    /// Videos: http://www.youtube.com/playlist?list=PLqFaTIg4myu-htzZWV7v8NUc7j4DjTI5G
    /// API: http://guavaman.com/projects/rewired/docs/api/html/N_Rewired.html
    /// </summary>
    public interface IFlightPedalsTemplate : IControllerTemplate {

        /// <summary>
        /// The FlightPedals:Axis:LeftPedal Axis Element.
        /// </summary>
        IControllerTemplateAxis leftPedal { get; }

        /// <summary>
        /// The FlightPedals:Axis:RightPedal Axis Element.
        /// </summary>
        IControllerTemplateAxis rightPedal { get; }

        /// <summary>
        /// The FlightPedals:Axis:Slide Axis Element.
        /// </summary>
        IControllerTemplateAxis slide { get; }
    }
}
