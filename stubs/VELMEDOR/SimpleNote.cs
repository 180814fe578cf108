// Stand-in for the VELMEDOR Simple Note editor asset: the attributes that put notes in the
// inspector. There is no inspector here, so they only carry their text.
// `[SimpleNote]` inside namespace VELMEDOR.SimpleNote names that namespace, which is no attribute,
// so the compiler takes SimpleNoteAttribute, found in the same namespace.
using System;

namespace VELMEDOR.SimpleNote
{
    public enum MessageType { None, Info, Error }

    [AttributeUsage(AttributeTargets.Class)]
    public class SimpleNoteAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HelpBoxAttribute : Attribute
    {
        public string text;
        public MessageType type;

        public HelpBoxAttribute(string text, MessageType type = MessageType.None)
        {
            this.text = text;
            this.type = type;
        }
    }
}
