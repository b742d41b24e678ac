/*
 * Holds bitmap bytes in a MemoryStream and, through the attached TypeConverter, lets them travel
 * as a Base64 string, so text in markup or serialized form becomes a stream of the decoded bytes
 * and can be turned back into text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace Monster
{
    [Serializable]
    [TypeConverter(typeof(EmbeddedBitmapDataConverter))]
    public struct EmbeddedBitmapData
    {
        private MemoryStream _stream;

        public MemoryStream Stream
        {
            get { return _stream; }
            set { _stream = value; }
        }

        public EmbeddedBitmapData(MemoryStream stream)
        {
            _stream = stream;
        }
    }

    public sealed class EmbeddedBitmapDataConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The value must be a string of valid Base64; anything else throws from the cast or
            // from FromBase64String. A four-character input decodes to three bytes, giving a
            // three-byte stream at Position 0.
            return new EmbeddedBitmapData(new System.IO.MemoryStream(System.Convert.FromBase64String((string)value)));
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // ToArray copies the whole stream, whatever its Position; a null Stream gives "".
            return (destinationType == typeof(string)) ? System.Convert.ToBase64String(((EmbeddedBitmapData)value).Stream?.ToArray() ?? new byte[0]) : base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
