// Stand-in for Windows.Foundation: the event delegate type the Windows Runtime device APIs use.
namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}
