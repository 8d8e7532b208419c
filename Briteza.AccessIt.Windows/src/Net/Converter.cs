/*
 * Turns text into keyboard events that type each character with the Alt plus numeric keypad
 * method, using the character's decimal code point.
 */
using System.Collections.Generic;


namespace Briteza.AccessIt.Windows.Net
{
	public class Converter
	{
		public static IEnumerable<int> GetCodePoints(string text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				// ConvertToUtf32 joins a surrogate pair into one code point, and the extra
				// increment skips its low half.
				int utf32 = char.ConvertToUtf32(text, i);
				if (utf32 > 0xffff)
				{
					i++;
				}
				yield return utf32;
			}
		}

		public static IEnumerable<KeyboardEvent> GetKeyboardEvents(string text)
		{
			var result = new List<KeyboardEvent>();

			foreach (var codePoint in GetCodePoints(text))
			{
				var keys = new List<KeyboardEvent>();
				keys.Add(KeyboardEvent.LAlt + KeyboardEvent.Press);
				keys.Add(KeyboardEvent.Keypad_0 + KeyboardEvent.Stroke);

				var cur = codePoint;
				var numKeys = new List<KeyboardEvent>();
				// Digits come out least significant first and are then reversed. For example, 'A'
				// (65) gives LAlt press, Keypad_0, Keypad_6, Keypad_5, LAlt release. A zero code
				// point gives no digit keys.
				while (cur > 0)
				{
					var digit = cur % 10;
					cur /= 10;
					numKeys.Add(NumKeys[digit] + KeyboardEvent.Stroke);
				}
				numKeys.Reverse();
				keys.AddRange(numKeys);

				keys.Add(KeyboardEvent.LAlt + KeyboardEvent.Release);

				result.AddRange(keys);
			}
			return result;
		}
		private static readonly KeyboardEvent[] NumKeys =
		{
			KeyboardEvent.Keypad_0,
			KeyboardEvent.Keypad_1,
			KeyboardEvent.Keypad_2,
			KeyboardEvent.Keypad_3,
			KeyboardEvent.Keypad_4,
			KeyboardEvent.Keypad_5,
			KeyboardEvent.Keypad_6,
			KeyboardEvent.Keypad_7,
			KeyboardEvent.Keypad_8,
			KeyboardEvent.Keypad_9
		};
	}
}
