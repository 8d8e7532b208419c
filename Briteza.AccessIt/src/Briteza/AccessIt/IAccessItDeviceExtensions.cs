/*
 * Adds convenience calls on IAccessItDevice that build a keyboard or mouse event and pass it to
 * SendEventAsync. Keyboard helpers combine the caller's event with a preset using KeyboardEvent's
 * + operator. Mouse helpers build moves from integer offsets or send clicks.
 */
using System.Threading.Tasks;

namespace Briteza.AccessIt
{
    public static class IAccessItDeviceKeyboardEventExtensions
    {
        public static Task<bool> Press(this IAccessItDevice device, KeyboardEvent kevent)
        {
            if (device == null)
            {
                return null;
            }
            // Combines KeyboardEvent.Press with the caller's event through KeyboardEvent's +
            // operator and passes true for waitForResponse; Release and Stroke follow the same
            // pattern.
            return device.SendEventAsync(KeyboardEvent.Press + kevent, true);
        }
        public static Task<bool> Release(this IAccessItDevice device, KeyboardEvent kevent)
        {
            if (device == null)
            {
                return null;
            }
            return device.SendEventAsync(KeyboardEvent.Release + kevent, true);
        }
        public static Task<bool> Stroke(this IAccessItDevice device, KeyboardEvent kevent)
        {
            if (device == null)
            {
                return null;
            }
            return device.SendEventAsync(KeyboardEvent.Stroke + kevent, true);
        }
    }

    public static class IAccessItDeviceMouseEventExtensions
    {
        public static Task<bool> Move(this IAccessItDevice device, int x, int y, bool waitForResponse)
        {
            if (device == null)
            {
                return null;
            }
            // The int offsets are cast to short, so only values within short range keep their
            // value.
            return device.SendEventAsync(MouseEvent.WithMove((short)x, (short)y), waitForResponse);
        }

        public static Task<bool> MoveContinuosly(this IAccessItDevice device, int x, int y)
        {
            if (device == null)
            {
                return null;
            }
            // Adding ContinuousMove sets IsContinuous, so the message builder sends a MoveCont
            // message. This call does not wait for a response.
            return device.SendEventAsync(MouseEvent.ContinuousMove + MouseEvent.WithMove((short)x, (short)y), false);
        }

        public static async Task<bool> DoubleClick(this IAccessItDevice device)
        {
            if (device == null)
            {
                return false;
            }
            // The second click is sent only after the first completes and returns true. A false
            // first result returns false without a second send.
            bool lresult = await device.SendEventAsync(MouseEvent.LeftClick, true);
            if (!lresult)
            {
                return false;
            }
            return await device.SendEventAsync(MouseEvent.LeftClick, true);
        }
    }
}
