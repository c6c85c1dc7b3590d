/*
 * A public class with no state and only an empty constructor; instances differ only by reference.
 */
namespace System.Windows
{
    public class EventPrivateKey
    {
        public EventPrivateKey()
        { }
    }
}
