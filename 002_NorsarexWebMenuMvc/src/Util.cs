/*
 * Static helpers for serialization and licensing. The binary helpers write integers, booleans and
 * strings low byte first and return false on a short read; the header helpers frame each record
 * with a 32-bit signature and three 16-bit version numbers. The XML helpers write an attribute
 * only when its value differs from a given default. The licensing helpers get a user name, company
 * name and access key from a colon-separated license string or from a registry key, and accept
 * them when a caller-supplied validator's checksum matches the key. GetTrialDays derives a day
 * count from an encoded registry value.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using Microsoft.Win32;
namespace Norsarex.WebMenu.Mvc
{
 internal class Util
 {
  internal const string PlatformName = "ASP.NET MVC";
  internal const ushort VersionMajor = 7;
  internal const ushort VersionMinor = 0;
  internal const ushort VersionBuild = 130;
  internal const ushort FormatRevision = 1;
  internal const ushort RegistryVersionMajor = 7;
  internal const ushort RegistryVersionMinor = 0;
  internal const int ProductCode1 = 1525;
  internal const int ProductCode2 = 1526;
  internal const int ProductCode3 = 1527;
  internal const int ProductSignature = 894423660;
  /// <summary>
  /// With 0, IsLicensed returns false before any check; with 1, GetTrialDays returns 60 without
  /// reading the registry.
  /// </summary>
  internal static readonly ushort LicenseMode = 0;
  internal static readonly object SyncRoot = new object();
  /// <summary>
  /// Reads the three license strings from the registry and runs the validator on the user and
  /// company names. It succeeds only if the checksum the validator outputs, as decimal text, equals
  /// the access key exactly.
  /// </summary>
  static private bool ValidateRegistryLicense(string registryPath, ushort version, StringPairValidator validator)
  {
   if(registryPath == null || validator == null)
   {
    return false;
   }
   string userName = "";
   string companyName = "";
   string accessKey = "";
   bool success = ReadRegistryLicense(registryPath, version, ref userName, ref companyName, ref accessKey);
   if(success)
   {
    uint checksum = 0;
    success = validator(userName, companyName, ref checksum);
    if(success && accessKey == checksum.ToString())
    {
     return true;
    }
   }
   return false;
  }

  /// <summary>
  /// Accepts only a string, split at its first two colons, and everything after the second colon is
  /// the key even if it holds more colons. For example, "a:b:123" gives user "a", company "b" and
  /// key "123", which passes if the validator succeeds and sets checksum 123.
  /// </summary>
  static private bool ValidateLicenseString(object license, StringPairValidator validator)
  {
   if(license == null || validator == null)
   {
    return false;
   }
   if(license is string)
   {
    string userName, companyName, accessKey;
    string remaining = license.ToString();
    int index = remaining.IndexOf(':');
    if(index == -1)
    {
     return false;
    }
    userName = remaining.Substring(0, index);
    remaining = remaining.Substring(index + 1);
    index = remaining.IndexOf(':');
    if(index == -1)
    {
     return false;
    }
    companyName = remaining.Substring(0, index);
    remaining = remaining.Substring(index + 1);
    accessKey = remaining;
    uint checksum = 0;
    bool valid = validator(userName, companyName, ref checksum);
    if(valid && accessKey == checksum.ToString())
    {
     return true;
    }
   }
   return false;
  }

  internal static bool IsNullOrEmpty(string text)
  {
   if(text != null && text.Length != 0)
   {
    return false;
   }
   return true;
  }

  /// <summary>
  /// Only an exact single space becomes empty; two spaces or null pass through unchanged.
  /// </summary>
  internal static string NormalizeBlank(string value)
  {
   if(value == " ")
   {
    return "";
   }
   return value;
  }

  internal static bool IsEndElement(XmlTextReader reader, string name)
  {
   if(reader.NodeType != XmlNodeType.EndElement)
   {
    return false;
   }
   if(reader.Name != name)
   {
    return false;
   }
   return true;
  }

  /// <summary>
  /// Lowers every character code by one, so "b" becomes "a"; null returns null.
  /// </summary>
  internal static string ShiftDecode(string text)
  {
   if(text == null)
   {
    return null;
   }
   System.Text.StringBuilder builder = new System.Text.StringBuilder("");
   int length, position;
   for(length = text.Length, position = 0; position < length; position++)
   {
    builder.Append((char)(text[position] - 1));
   }
   return builder.ToString();
  }

  /// <summary>
  /// Reads a 4-byte signature, then 2-byte major, minor and build, 10 bytes in all. The ref outputs
  /// are assigned only after all four reads succeed, so a failure leaves them unchanged.
  /// </summary>
  internal static bool ReadHeader(Stream stream, ref uint signature, ref ushort major, ref ushort minor, ref ushort build)
  {
   int rawSignature = 0;
   bool success = ReadInt32(stream, ref rawSignature);
   if(!success)
   {
    return false;
   }
   short rawMajor = 0;
   success = ReadInt16(stream, ref rawMajor);
   if(!success)
   {
    return false;
   }
   short rawMinor = 0;
   success = ReadInt16(stream, ref rawMinor);
   if(!success)
   {
    return false;
   }
   short rawBuild = 0;
   success = ReadInt16(stream, ref rawBuild);
   if(!success)
   {
    return false;
   }
   signature = (uint)rawSignature;
   major = (ushort)rawMajor;
   minor = (ushort)rawMinor;
   build = (ushort)rawBuild;
   return true;
  }

  /// <summary>
  /// The build number is always VersionBuild rather than a parameter; the layout matches
  /// ReadHeader.
  /// </summary>
  internal static bool WriteHeader(Stream stream, uint signature, ushort major, ushort minor)
  {
   bool success = WriteInt32(stream, (int)signature);
   if(!success)
   {
    return false;
   }
   success = WriteInt16(stream, (short)major);
   if(!success)
   {
    return false;
   }
   success = WriteInt16(stream, (short)minor);
   if(!success)
   {
    return false;
   }
   success = WriteInt16(stream, (short)VersionBuild);
   if(!success)
   {
    return false;
   }
   return true;
  }

  internal static bool ReadInt16(Stream stream, ref short value)
  {
   byte[] buffer = new byte[2] {0, 0};
   int read = stream.Read(buffer, 0, buffer.Length);
   if(read != buffer.Length)
   {
    return false;
   }
   // Low byte comes first: bytes 0x34, 0x12 give 0x1234.
   value = (short)((buffer[1] << 8) + buffer[0]);
   return true;
  }

  internal static bool WriteInt16(Stream stream, short value)
  {
   byte[] buffer = new byte[2] {0, 0};
   buffer[1] = (byte)(value >> 8);
   buffer[0] = (byte)value;
   // Always returns true; any exception from Stream.Write propagates instead.
   stream.Write(buffer, 0, buffer.Length);
   return true;
  }

  internal static bool WriteInt16Attribute(XmlTextWriter writer, short value, string attributeName, short defaultValue)
  {
   if(value == defaultValue)
   {
    return true;
   }
   writer.WriteAttributeString(attributeName, value.ToString());
   return true;
  }

  internal static bool ReadInt32(Stream stream, ref int value)
  {
   byte[] buffer = new byte[4] {0, 0, 0, 0};
   int read = stream.Read(buffer, 0, buffer.Length);
   if(read != buffer.Length)
   {
    return false;
   }
   // Bytes 01 02 00 00 give 513, and a top byte of 0x80 or more gives a negative value.
   value = (buffer[3] << 24) + (buffer[2] << 16) + (buffer[1] << 8) + buffer[0];
   return true;
  }

  internal static bool WriteInt32(Stream stream, int value)
  {
   byte[] buffer = new byte[4] {0, 0, 0, 0};
   buffer[3] = (byte)(value >> 24);
   buffer[2] = (byte)(value >> 16);
   buffer[1] = (byte)(value >> 8);
   buffer[0] = (byte)value;
   stream.Write(buffer, 0, buffer.Length);
   return true;
  }

  internal static bool WriteInt32Attribute(XmlTextWriter writer, int value, string attributeName, int defaultValue)
  {
   if(value == defaultValue)
   {
    return true;
   }
   writer.WriteAttributeString(attributeName, value.ToString());
   return true;
  }

  internal static bool ReadBool16(Stream stream, ref bool value)
  {
   byte[] buffer = new byte[2] {0, 0};
   int read = stream.Read(buffer, 0, buffer.Length);
   if(read != buffer.Length)
   {
    return false;
   }
   // Any nonzero byte reads as true, so both WriteBool16's 0xFF bytes and a plain 1 count as true.
   value = (buffer[0] != 0 || buffer[1] != 0);
   return true;
  }

  internal static bool WriteBool16(Stream stream, bool value)
  {
   byte[] buffer = new byte[2] {0, 0};
   // True is 0xFF in both bytes here, while WriteBool32 writes 1 in the low byte.
   buffer[1] = (byte)((value) ? 0xFF : 0);
   buffer[0] = (byte)((value) ? 0xFF : 0);
   stream.Write(buffer, 0, buffer.Length);
   return true;
  }

  internal static bool ReadBool32(Stream stream, ref bool value)
  {
   byte[] buffer = new byte[4] {0, 0, 0, 0};
   int read = stream.Read(buffer, 0, buffer.Length);
   if(read != buffer.Length)
   {
    return false;
   }
   value = (buffer[0] != 0 || buffer[1] != 0 || buffer[2] != 0 || buffer[3] != 0);
   return true;
  }

  internal static bool WriteBool32(Stream stream, bool value)
  {
   byte[] buffer = new byte[4] {0, 0, 0, 0};
   buffer[3] = 0;
   buffer[2] = 0;
   buffer[1] = 0;
   buffer[0] = (byte)((value) ? 1 : 0);
   stream.Write(buffer, 0, buffer.Length);
   return true;
  }

  internal static bool WriteBoolAttribute(XmlTextWriter writer, bool value, string attributeName, bool defaultValue)
  {
   // Writes nothing when the value equals the default; otherwise writes bool.ToString(), which is
   // "True" or "False".
   if((value && defaultValue != false) || (!value && defaultValue == false))
   {
    return true;
   }
   writer.WriteAttributeString(attributeName, value.ToString());
   return true;
  }

  /// <summary>
  /// Expects a 32-bit length, its bitwise complement as a check, then that many UTF-8 bytes; length
  /// 4 needs check -5, and any mismatch fails. Length 0 gives null, and a trailing zero byte is
  /// dropped, so a written "" (length 1, one zero byte) reads back as "".
  /// </summary>
  internal static bool ReadString(Stream stream, ref string value)
  {
   int length = 0;
   bool success = ReadInt32(stream, ref length);
   if(!success)
   {
    return false;
   }
   int check = 0;
   success = ReadInt32(stream, ref check);
   if(!success)
   {
    return false;
   }
   if(length != ~check)
   {
    return false;
   }
   if(length == 0)
   {
    value = null;
   }
   else
   {
    byte[] bytes = new byte[length];
    int read = stream.Read(bytes, 0, length);
    if(read != length)
    {
     return false;
    }
    if(bytes[length - 1] == 0)
    {
     length--;
    }
    value = System.Text.Encoding.UTF8.GetString(bytes, 0, length);
   }
   return true;
  }

  /// <summary>
  /// The length counts the UTF-8 bytes plus one terminating zero, so "abc" writes 4, then -5, then
  /// 61 62 63 00. A null value writes length 0 and no bytes.
  /// </summary>
  internal static bool WriteString(Stream stream, string value)
  {
   int length = 0;
   if(value != null)
   {
    length = System.Text.Encoding.UTF8.GetByteCount(value) + 1;
   }
   bool success = WriteInt32(stream, length);
   if(!success)
   {
    return false;
   }
   int check = ~length;
   success = WriteInt32(stream, check);
   if(!success)
   {
    return false;
   }
   if(length != 0)
   {
    byte[] bytes = new byte[length];
    System.Text.Encoding.UTF8.GetBytes(value, 0, value.Length, bytes, 0);
    bytes[length - 1] = 0;
    stream.Write(bytes, 0, length);
   }
   return true;
  }

  /// <summary>
  /// A null value and a null default both count as empty, so null against a default of "" writes
  /// nothing.
  /// </summary>
  internal static bool WriteStringAttribute(XmlTextWriter writer, string value, string attributeName, string defaultValue)
  {
   if(value == null)
   {
    value = "";
   }
   if(defaultValue == null)
   {
    defaultValue = "";
   }
   if(value == defaultValue)
   {
    return true;
   }
   writer.WriteAttributeString(attributeName, value);
   return true;
  }

  /// <summary>
  /// Opens the local-machine key registryPath\version.0, so version 7 gives "7.0", and reads three
  /// string values whose names pass through ShiftDecode. A missing or non-string value, or any
  /// exception, returns false and leaves the ref outputs unchanged, and the key is closed on every
  /// path.
  /// </summary>
  internal static bool ReadRegistryLicense(string registryPath, ushort version, ref string userName, ref string companyName, ref string accessKey)
  {
   Microsoft.Win32.RegistryKey key = null;
   string subKeyName, valueName;
   object userValue, companyValue, accessValue;
   try
   {
    // In a 64-bit process the path is redirected under Wow6432Node, the registry view used by
    // 32-bit programs.
    if(IntPtr.Size == 8)
    {
     registryPath = registryPath.Replace("Software\\Norsarex", "Software\\Wow6432Node\\Norsarex");
    }
    subKeyName = version.ToString() + "." + ((ushort)0).ToString();
    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath + "\\" + subKeyName);
    if(key == null)
    {
     return false;
    }
    valueName = ShiftDecode("VtfsObnf");
    userValue = key.GetValue(valueName);
    if(!(userValue is string))
    {
     key.Close();
     return false;
    }
    valueName = ShiftDecode("DpnqbozObnf");
    companyValue = key.GetValue(valueName);
    if(!(companyValue is string))
    {
     key.Close();
     return false;
    }
    valueName = ShiftDecode("BddfttLfz");
    accessValue = key.GetValue(valueName);
    if(!(accessValue is string))
    {
     key.Close();
     return false;
    }
    userName = userValue.ToString();
    companyName = companyValue.ToString();
    accessKey = accessValue.ToString();
   }
   catch
   {
    if(key != null)
    {
     key.Close();
    }
    return false;
   }
   if(key != null)
   {
    key.Close();
   }
   return true;
  }

  /// <summary>
  /// Tries the license object first and then the registry; either one is enough.
  /// </summary>
  internal static bool IsLicensed(string registryPath, ushort version, object license, StringPairValidator validator)
  {
   if(registryPath == null || validator == null)
   {
    return false;
   }
   if(LicenseMode == 0)
   {
    return false;
   }
   bool valid = ValidateLicenseString(license, validator);
   if(valid)
   {
    return true;
   }
   valid = ValidateRegistryLicense(registryPath, version, validator);
   if(valid)
   {
    return true;
   }
   return false;
  }

  /// <summary>
  /// Reads the default value of a key under HKEY_CLASSES_ROOT. A missing key, a non-string value,
  /// fewer than 32 characters or any exception gives -1, and a null name gives 0.
  /// </summary>
  internal static int GetTrialDays(string classKeyName, byte seed)
  {
   if(classKeyName == null)
   {
    return 0;
   }
   if(LicenseMode == 1)
   {
    return 60;
   }
   Microsoft.Win32.RegistryKey key = null;
   string encoded;
   object value;
   try
   {
    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(classKeyName);
    if(key == null)
    {
     return -1;
    }
    value = key.GetValue(null);
    if(!(value is string))
    {
     key.Close();
     return -1;
    }
    encoded = value.ToString();
    if(encoded.Length < 32)
    {
     key.Close();
     return -1;
    }
   }
   catch
   {
    if(key != null)
    {
     key.Close();
    }
    return -1;
   }
   if(key != null)
   {
    key.Close();
   }
   // Counts 365 per year, 30.42 per month and 1 per day, rounded by adding 0.5 and truncating. The
   // same formula is applied to the stored start, so the difference approximates the days elapsed.
   int today = (int)(365 * DateTime.Now.Year + 30.42 * DateTime.Now.Month + DateTime.Now.Day + 0.5);
   byte[] decoded = new byte[16];
   // Each of the 16 bytes comes from two characters: the first gives the low nibble as an offset
   // from 'a' and the second the high nibble as an offset from 'k', then the seed is subtracted.
   // For example, "cm" gives 2 | (2 << 4) = 34 before the seed. The seed then becomes 2 × seed + 1
   // modulo 256, so 3 becomes 7 and then 15.
   for(int index = 0; index < decoded.Length; index++)
   {
    decoded[index] = (byte)(encoded[2 * index] - 'a');
    decoded[index] |= (byte)((encoded[2 * index + 1] - 'k') << 4);
    decoded[index] -= seed;
    seed += (byte)(seed + 1);
   }
   // Only bytes 0–3 and 6–7 are used, each pair read as a 16-bit value low byte first.
   int startYear = (decoded[1] << 8) + decoded[0];
   int startMonth = (decoded[3] << 8) + decoded[2];
   int startDay = (decoded[7] << 8) + decoded[6];
   int startDate = (int)(365 * startYear + 30.42 * startMonth + startDay + 0.5);
   int elapsed = today - startDate;
   // A start later than today counts as 30 days elapsed.
   if(elapsed < 0)
   {
    elapsed = 30;
   }
   // If characters 20–25 equal a fixed marker, elapsed is raised to at least 60.
   if(encoded.Substring(0x14, 0x6) == "deripx" && elapsed < 60)
   {
    elapsed = 60;
   }
   // Returns elapsed when it is 30 or more, and 0 otherwise.
   if(elapsed >= 30)
   {
    return elapsed;
   }
   return 0;
  }
 }
}
