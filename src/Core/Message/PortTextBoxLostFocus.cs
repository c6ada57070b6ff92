namespace ProveConnect.Core.Message {
    /// <summary>
    /// Used to tell lostFocus event is fired in PortTextBox after the event has been canceled by cancel edit button.
    /// </summary>
    public class PortTextBoxLostFocus {

    }
}
