/*
 * The callback every EventCenter listener registers: it receives the dispatched Events.
 */
public delegate void EventCallBack(Events evt);
