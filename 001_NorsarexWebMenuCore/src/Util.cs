/*
 * Shared helpers for the font classes. They cover fixed-size little-endian integers and booleans
 * on streams, length-checked UTF-8 strings, and a header of one 32-bit signature followed by three
 * 16-bit version numbers. They also provide XML attribute writers that skip default values, and a
 * license-key check. Every reader returns false on a short read and leaves its ref argument
 * unchanged, while the writers shown always return true. Font.Load and Font.Save rely on each
 * reader consuming exactly the bytes its matching writer produced.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
namespace Norsarex.WebMenu.Core
{
  internal class Util
  {
    internal const string PlatformName = "ASP.NET Core MVC";
    internal const ushort MajorVersion = 7;
    internal const ushort MinorVersion = 0;
    internal const ushort BuildNumber = 130;
    /// <summary>
    /// Font type number for item fonts; button fonts use 2.
    /// </summary>
    internal const ushort ItemFontKind = 1;
    internal const ushort FormatMajorVersion = 7;
    internal const ushort FormatMinorVersion = 0;
    internal const int ProductCode1 = 1525;
    internal const int ProductCode2 = 1526;
    internal const int ProductCode3 = 1527;
    internal const int ProductSeed = 894423660;
    /// <summary>
    /// Accepts only a string of the form first:second:check. It splits at the first two colons, so
    /// any later colons stay in the check part. The delegate computes a number from the first two
    /// parts, and the key passes when the delegate accepts them and the check part equals that
    /// number in decimal. Example: for "a:b:42" the delegate sees "a" and "b", and if it yields 42
    /// the key is valid.
    /// </summary>
    static bool ValidateLicenseKey(object licenseKey, StringPairValidator keyValidator)
    {
      if (licenseKey == null || keyValidator == null) { return false; }
      if (licenseKey is string)
      {
        string remainder = licenseKey.ToString();

        int separator = remainder.IndexOf(':');
        if (separator == -1) { return false; }

        string firstPart = remainder.Substring(0, separator);
        remainder = remainder.Substring(separator + 1);

        separator = remainder.IndexOf(':');
        if (separator == -1) { return false; }

        string secondPart = remainder.Substring(0, separator);
        remainder = remainder.Substring(separator + 1);

        string checkPart = remainder;

        uint checkValue = 0;
        if (keyValidator(firstPart, secondPart, ref checkValue))
        {
          if (checkPart == checkValue.ToString()) { return true; }
        }
      }
      return false;
    }
    internal static bool IsNullOrEmpty(string text)
    {
      return (text == null || text.Length == 0);
    }
    internal static string NormalizeBlank(string value)
    {
      // Only a single space is mapped to ""; longer blanks and null are returned unchanged.
      if (value == " ") { return ""; }
      return value;
    }
    internal static bool IsEndElement(XmlTextReader reader, string name)
    {
      if (reader.NodeType != XmlNodeType.EndElement) { return false; }
      if (reader.Name != name) { return false; }
      return true;
    }
    /// <summary>
    /// Lowers every character code by one, so "B" becomes "A"; null gives null.
    /// </summary>
    internal static string ShiftDecode(string encoded)
    {
      if (encoded == null) { return null; }
      StringBuilder builder = new StringBuilder("");
      int length = encoded.Length;
      for (int index = 0; index < length; index++)
      {
        builder.Append((char)((encoded[index]) - 1));
      }
      return builder.ToString();
    }
    /// <summary>
    /// Reads a 4-byte signature and three 2-byte numbers, ten bytes in all, and assigns the outputs
    /// only after all four reads succeed.
    /// </summary>
    internal static bool ReadHeader(Stream stream, ref uint signature, ref ushort majorVersion, ref ushort minorVersion, ref ushort buildNumber)
    {
      int rawSignature = 0;
      if (!Util.ReadInt32(stream, ref rawSignature)) { return false; }

      short rawMajor = 0;
      if (!Util.ReadInt16(stream, ref rawMajor)) { return false; }

      short rawMinor = 0;
      if (!Util.ReadInt16(stream, ref rawMinor)) { return false; }

      short rawBuild = 0;
      if (!Util.ReadInt16(stream, ref rawBuild)) { return false; }

      signature = (uint)rawSignature;
      majorVersion = (ushort)rawMajor;
      minorVersion = (ushort)rawMinor;
      buildNumber = (ushort)rawBuild;
      return true;
    }
    /// <summary>
    /// The build number written is always Util.BuildNumber; the caller supplies only the signature
    /// and the other two version numbers.
    /// </summary>
    internal static bool WriteHeader(Stream stream, uint signature, ushort majorVersion, ushort minorVersion)
    {
      if (!Util.WriteInt32(stream, (int)signature)) { return false; }
      if (!Util.WriteInt16(stream, (short)majorVersion)) { return false; }
      if (!Util.WriteInt16(stream, (short)minorVersion)) { return false; }
      if (!Util.WriteInt16(stream, (short)Util.BuildNumber)) { return false; }
      return true;
    }
    internal static bool ReadInt16(Stream stream, ref short value)
    {
      byte[] buffer = new byte[2];
      if (stream.Read(buffer, 0, buffer.Length) != buffer.Length) { return false; }
      value = (short)((buffer[1] << 8) + buffer[0]);
      return true;
    }
    internal static bool WriteInt16(Stream stream, short value)
    {
      byte[] buffer = new byte[2];
      buffer[1] = (byte)(value >> 8);
      buffer[0] = (byte)(value);
      stream.Write(buffer, 0, buffer.Length);
      return true;
    }
    internal static bool WriteInt16Attribute(XmlTextWriter writer, short value, string attributeName, short defaultValue)
    {
      if (value == defaultValue) { return true; }
      writer.WriteAttributeString(attributeName, value.ToString());
      return true;
    }
    internal static bool ReadInt32(Stream stream, ref int value)
    {
      byte[] buffer = new byte[4];
      if (stream.Read(buffer, 0, buffer.Length) != buffer.Length) { return false; }
      // Builds the value little-endian, so bytes 01 02 00 00 give 513. A high byte of 0x80 or more
      // shifts into the sign bit, so FF FF FF FF reads back as -1.
      value = (buffer[3] << 24) + (buffer[2] << 16) + (buffer[1] << 8) + buffer[0];
      return true;
    }
    internal static bool WriteInt32(Stream stream, int value)
    {
      byte[] buffer = new byte[4];
      buffer[3] = (byte)(value >> 24);
      buffer[2] = (byte)(value >> 16);
      buffer[1] = (byte)(value >> 8);
      buffer[0] = (byte)(value);
      stream.Write(buffer, 0, buffer.Length);
      return true;
    }
    internal static bool WriteInt32Attribute(XmlTextWriter writer, int value, string attributeName, int defaultValue)
    {
      if (value == defaultValue) { return true; }
      writer.WriteAttributeString(attributeName, value.ToString());
      return true;
    }
    internal static bool ReadBool16(Stream stream, ref bool value)
    {
      byte[] buffer = new byte[2];
      if (stream.Read(buffer, 0, buffer.Length) != buffer.Length) { return false; }
      // Any nonzero byte reads as true, so the 0xFF pair from WriteBool16 and any other nonzero
      // pattern both count as true.
      value = (buffer[0] != 0 || buffer[1] != 0);
      return true;
    }
    internal static bool WriteBool16(Stream stream, bool value)
    {
      byte[] buffer = new byte[2];
      buffer[1] = value ? (byte)255 : (byte)0;
      buffer[0] = value ? (byte)255 : (byte)0;
      stream.Write(buffer, 0, buffer.Length);
      return true;
    }
    internal static bool ReadBool32(Stream stream, ref bool value)
    {
      byte[] buffer = new byte[4];
      if (stream.Read(buffer, 0, buffer.Length) != buffer.Length) { return false; }
      value = (buffer[0] != 0 || buffer[1] != 0 || buffer[2] != 0 || buffer[3] != 0);
      return true;
    }
    internal static bool WriteBool32(Stream stream, bool value)
    {
      byte[] buffer = new byte[4];
      buffer[3] = 0;
      buffer[2] = 0;
      buffer[1] = 0;
      // Only the low byte carries the flag; ReadBool32 treats any nonzero byte as true.
      buffer[0] = (byte)(value ? 0x01 : 0x00);
      stream.Write(buffer, 0, buffer.Length);
      return true;
    }
    /// <summary>
    /// Writes "True" or "False" only when the value differs from the default.
    /// </summary>
    internal static bool WriteBoolAttribute(XmlTextWriter writer, bool value, string attributeName, bool defaultValue)
    {
      if ((value && defaultValue) || (!value && !(defaultValue))) { return true; }
      writer.WriteAttributeString(attributeName, value.ToString());
      return true;
    }
    /// <summary>
    /// The format is a 32-bit length, then its bitwise complement as a check, then that many bytes
    /// ending in a zero. A length of 0 means null. A trailing zero is dropped before UTF-8
    /// decoding, so a stored length of 1 yields "".
    /// </summary>
    internal static bool ReadString(Stream stream, ref string value)
    {
      int length = 0;
      if (!Util.ReadInt32(stream, ref length)) { return false; }
      int lengthCheck = 0;
      if (!Util.ReadInt32(stream, ref lengthCheck)) { return false; }
      if (length != ~lengthCheck) { return false; }
      if (length == 0) { value = null; return true; }
      byte[] bytes = new byte[length];
      if (stream.Read(bytes, 0, length) != length) { return false; }
      if (bytes[length - 1] == 0) { --length; }
      value = Encoding.UTF8.GetString(bytes, 0, length);
      return true;
    }
    /// <summary>
    /// Example: "abc" is 3 UTF-8 bytes, so length 4 and check ~4 = -5 are written, followed by a,
    /// b, c and a zero byte. Null writes length 0 with no bytes, and "" writes length 1 with a
    /// single zero, so null and "" stay distinct after ReadString.
    /// </summary>
    internal static bool WriteString(Stream stream, string value)
    {
      int length = 0;
      if (value != null) { length = (Encoding.UTF8.GetByteCount(value) + 1); }
      if (!Util.WriteInt32(stream, length)) { return false; }
      int lengthCheck = ~length;
      if (!Util.WriteInt32(stream, lengthCheck)) { return false; }
      if (length != 0)
      {
        byte[] bytes = new byte[length];
        Encoding.UTF8.GetBytes(value, 0, value.Length, bytes, 0);
        bytes[length - 1] = 0;
        stream.Write(bytes, 0, length);
      }
      return true;
    }
    /// <summary>
    /// Null on either side counts as "", so a null value with an empty default writes nothing.
    /// </summary>
    internal static bool WriteStringAttribute(XmlTextWriter writer, string value, string attributeName, string defaultValue)
    {
      if (value == null) { value = ""; }
      if (defaultValue == null) { defaultValue = ""; }
      if (value == defaultValue) { return true; }
      writer.WriteAttributeString(attributeName, value);
      return true;
    }
    /// <summary>
    /// Fails before the key is examined when the product name or validator is null, or when Edition
    /// is 0. Beyond the null check, productName and version play no part.
    /// </summary>
    internal static bool IsLicensed(string productName, ushort version, object licenseKey, StringPairValidator keyValidator)
    {
      if (productName == null || keyValidator == null) { return false; }
      if (Util.Edition == 0) { return false; }
      if (ValidateLicenseKey(licenseKey, keyValidator)) { return true; }
      return false;
    }
    internal readonly static UInt16 Edition = Util.MinorVersion;
    internal readonly static object SyncRoot = new object();
  }
}
