// Stand-in for Android (Mono.Android): Java.Lang, the base of every Android object.
namespace Java.Lang
{
    public class Object
    {
    }

    public interface ICharSequence
    {
    }
}
