/// <summary>
/// Callback type for handlers that take no arguments and return nothing.
/// </summary>
public delegate void EventHandlerFunction();
