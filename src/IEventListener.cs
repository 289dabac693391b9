/*
 * Marks an object that registers callbacks with EventCenter under its own name, so the pair
 * (listener, callback) can be removed again.
 */
public interface IEventListener
{
}
