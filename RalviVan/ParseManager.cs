using System;

namespace RalviVan
{
    /// <summary>
    /// Codes the feedback server answers with in its "code" field.
    /// </summary>
    public enum SERVER_ERR_CODE
    {
        SERVER_ERR_UNKNOWN = -1,
        SERVER_SUCCESS = 200,
        SERVER_TOKEN_ERROR = 401
    }

    /// <summary>
    /// Reads values out of the server's JSON answers without a JSON library.
    /// </summary>
    public class ParseManager
    {
        /// <summary>
        /// Text of the first value named key, anywhere in json: a string with its quotes, an
        /// object or array with its brackets, or a bare number or word. "" when the key is
        /// missing. With bTrimQuotes a string comes back without its quotes.
        /// </summary>
        public static string ParseKeyValue(string key, string json, bool bTrimQuotes)
        {
            if (string.IsNullOrEmpty(json))
            {
                return "";
            }
            int pos = json.IndexOf("\"" + key + "\"", StringComparison.Ordinal);
            if (pos < 0)
            {
                return "";
            }
            pos = json.IndexOf(':', pos + key.Length + 2);
            if (pos < 0)
            {
                return "";
            }
            int start = pos + 1;
            while (start < json.Length && char.IsWhiteSpace(json[start]))
            {
                start++;
            }
            int end = start;
            int depth = 0;
            bool inString = false;
            for (; end < json.Length; end++)
            {
                char c = json[end];
                if (inString)
                {
                    if (c == '\\')
                    {
                        end++;
                    }
                    else if (c == '"')
                    {
                        inString = false;
                        if (depth == 0)
                        {
                            end++;
                            break;
                        }
                    }
                }
                else if (c == '"')
                {
                    inString = true;
                }
                else if (c == '{' || c == '[')
                {
                    depth++;
                }
                else if (c == '}' || c == ']')
                {
                    if (depth == 0)
                    {
                        break;
                    }
                    depth--;
                    if (depth == 0)
                    {
                        end++;
                        break;
                    }
                }
                else if (c == ',' && depth == 0)
                {
                    break;
                }
            }
            string value = json.Substring(start, Math.Min(end, json.Length) - start).Trim();
            if (bTrimQuotes && value.Length >= 2 && value[0] == '"')
            {
                value = value.Substring(1, value.Length - 2);
            }
            return value;
        }

        /// <summary>
        /// The answer's "code" as a SERVER_ERR_CODE; a missing or unknown code gives
        /// SERVER_ERR_UNKNOWN.
        /// </summary>
        public static SERVER_ERR_CODE ParseServerinfo(string text)
        {
            int code;
            if (int.TryParse(ParseKeyValue("code", text, true), out code) && Enum.IsDefined(typeof(SERVER_ERR_CODE), code))
            {
                return (SERVER_ERR_CODE)code;
            }
            return SERVER_ERR_CODE.SERVER_ERR_UNKNOWN;
        }
    }
}
