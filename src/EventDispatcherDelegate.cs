/// <summary>
/// An event handler: eventName is the name the dispatch gave (or the key when it gave none), args
/// the values that came with it. The return value is not used by the dispatcher.
/// </summary>
public delegate object EventDispatcherDelegate(string eventName, params object[] args);
