// Stand-in: the USB-HID link of the logger. Comm declares a field of this type; nothing calls a member,
// so the type is empty.
namespace RC
{
    public class hid
    {
    }
}
