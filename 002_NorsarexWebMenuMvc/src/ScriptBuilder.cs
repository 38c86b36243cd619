/*
 * Builds script and style text into one internal string buffer that GetOutput returns. Every text
 * write goes through Write, which escapes quotes, backslashes and line-break characters for a
 * quoted string literal while the escape flag is on, and appends nothing at all when a non-null
 * target was passed to the constructor. The specialised writers (statements, colours, image URLs,
 * attribute-safe script, numbers) only pick the text to hand to Write, or append digits straight
 * to the buffer in WriteInt's case. The escape flag persists between calls, so callers turn it on
 * and off with SetEscape around the writes it should cover.
 */
using System;
using System.Text;

namespace Norsarex.WebMenu.Mvc
{
    class ScriptBuilder
    {
        /// <summary>
        /// When true, Write escapes each value before appending it; it starts false and changes
        /// only through SetEscape.
        /// </summary>
        bool escape;
        /// <summary>
        /// Written ahead of the value by WritePrefixed and handed on to the helper builder that
        /// WriteEscaped creates.
        /// </summary>
        string prefix;
        object target;
        StringBuilder buffer;

        /// <summary>
        /// The target is only compared with null: when it is non-null, Write and WriteInt append
        /// nothing.
        /// </summary>
        internal ScriptBuilder(object target, string prefix)
        {
            escape = false;
            this.prefix = prefix;
            this.target = target;
            buffer = new StringBuilder("");
        }

        /// <summary>
        /// A null value is ignored. Only newline, carriage return, tab, both quote characters and
        /// backslash are escaped, so "it's" becomes it\'s.
        /// </summary>
        internal void Write(string value)
        {
            if (value == null)
            {
                return;
            }
            if (escape)
            {
                StringBuilder escaped = new StringBuilder("");
                int length = value.Length;
                for (int i = 0; i < length; i++)
                {
                    char ch = value[i];
                    switch (ch)
                    {
                        case '\n':
                            {
                                escaped.Append("\\n");
                                break;
                            }
                        case '\r':
                            {
                                escaped.Append("\\r");
                                break;
                            }
                        case '\t':
                            {
                                escaped.Append("\\t");
                                break;
                            }
                        case '"':
                            {
                                escaped.Append("\\\"");
                                break;
                            }
                        case '\'':
                            {
                                escaped.Append("\\'");
                                break;
                            }
                        case '\\':
                            {
                                escaped.Append("\\\\");
                                break;
                            }
                        default:
                            {
                                escaped.Append(ch);
                                break;
                            }
                    }
                }
                // The escaped copy is built before this check, so with a non-null target the work
                // is simply dropped.
                if (target != null)
                {
                    return;
                }
                buffer.Append(escaped.ToString());
            }
            else
            {
                if (target != null)
                {
                    return;
                }
                buffer.Append(value);
            }
        }

        /// <summary>
        /// A null value writes nothing, not even the prefix. Otherwise the prefix is written
        /// straight in front of the value, with no separator added.
        /// </summary>
        internal void WritePrefixed(string value)
        {
            if (value == null)
            {
                return;
            }
            Write(prefix);
            Write(value);
        }

        /// <summary>
        /// A semicolon is added unless the value already ends with one, so "x = 1" becomes "x = 1;"
        /// and an empty string becomes ";".
        /// </summary>
        internal void WriteStatement(string value)
        {
            if (value == null)
            {
                return;
            }
            Write(value);
            if (!value.EndsWith(";"))
            {
                Write(";");
            }
        }

        /// <summary>
        /// A null or empty colour falls back to the keyword transparent.
        /// </summary>
        internal void WriteColor(string value)
        {
            if (value != null && value.Length != 0)
            {
                Write(value);
            }
            else
            {
                Write("transparent");
            }
        }

        /// <summary>
        /// The path is written directly before the value with no separator, so "img/" and "a.png"
        /// give url('img/a.png'); a null or empty value writes none and ignores the path.
        /// </summary>
        internal void WriteImageUrl(string path, string value)
        {
            if (value != null && value.Length != 0)
            {
                Write("url('");
                Write(path);
                Write(value);
                Write("')");
            }
            else
            {
                Write("none");
            }
        }

        /// <summary>
        /// When escaping is already on, the value is escaped twice: once by the helper builder and
        /// again by this builder's Write, so a'b becomes a\\\'b. Otherwise escaping is enabled for
        /// this one write only and then switched off, even if the caller had set it some other way.
        /// </summary>
        internal void WriteEscaped(string value)
        {
            if (escape)
            {
                ScriptBuilder inner = new ScriptBuilder(null, prefix);
                inner.SetEscape(true);
                inner.Write(value);
                Write(inner.GetOutput());
            }
            else
            {
                SetEscape(true);
                Write(value);
                SetEscape(false);
            }
        }

        /// <summary>
        /// Escapes for script placed inside an HTML attribute, mixing script escapes with HTML
        /// entities: &lt;a href="x"&gt; becomes &amp;lt;a href=\&amp;quot;x\&amp;quot;&amp;gt;. The
        /// result still passes through Write, so the escape flag may escape it a second time.
        /// </summary>
        internal void WriteAttributeScript(string value)
        {
            if (value == null)
            {
                return;
            }
            StringBuilder escaped = new StringBuilder("");
            int length = value.Length;
            for (int i = 0; i < length; i++)
            {
                char ch = value[i];
                // The characters are split at '&' only to keep each switch short; every character
                // not listed is copied unchanged.
                if (ch <= '&')
                {
                    switch (ch)
                    {
                        case '\b':
                            {
                                escaped.Append("\\b");
                                break;
                            }
                        case '\t':
                            {
                                escaped.Append("\\t");
                                break;
                            }
                        case '\n':
                            {
                                escaped.Append("\\n");
                                break;
                            }
                        case '\f':
                            {
                                escaped.Append("\\f");
                                break;
                            }
                        case '\r':
                            {
                                escaped.Append("\\r");
                                break;
                            }
                        case '"':
                            {
                                escaped.Append("\\&quot;");
                                break;
                            }
                        case '&':
                            {
                                escaped.Append("&amp;");
                                break;
                            }
                        default:
                            {
                                escaped.Append(ch);
                                break;
                            }
                    }
                }
                else
                {
                    switch (ch)
                    {
                        case '<':
                            {
                                escaped.Append("&lt;");
                                break;
                            }
                        case '>':
                            {
                                escaped.Append("&gt;");
                                break;
                            }
                        case '\\':
                            {
                                escaped.Append("\\\\");
                                break;
                            }
                        case '/':
                            {
                                escaped.Append("\\/");
                                break;
                            }
                        default:
                            {
                                escaped.Append(ch);
                                break;
                            }
                    }
                }
            }
            Write(escaped.ToString());
        }

        internal void WriteBool(bool value)
        {
            if (value)
            {
                Write("true");
            }
            else
            {
                Write("false");
            }
        }

        /// <summary>
        /// Digits go straight to the buffer, never through Write's escaping, but the same
        /// non-null-target rule applies.
        /// </summary>
        internal void WriteInt(int value)
        {
            if (target != null)
            {
                return;
            }
            buffer.Append(value);
        }

        /// <summary>
        /// Writes the value divided by 100 with two decimal places: 1234 gives 12, then 3, then 4,
        /// i.e. 12.34, and 5 gives 0.05. These digits hold only for a non-negative value.
        /// </summary>
        internal void WriteHundredths(int value)
        {
            int units = value / 100;
            int tenths = (value / 10) % 10;
            int hundredths = value % 10;
            WriteInt(units);
            Write(".");
            WriteInt(tenths);
            WriteInt(hundredths);
        }

        /// <summary>
        /// The flag stays set until changed again, so it covers every Write that follows.
        /// </summary>
        internal void SetEscape(bool enabled)
        {
            escape = enabled;
        }

        internal string GetOutput()
        {
            return buffer.ToString();
        }
    }
}
