/*
 * Bridges to an Android Java object to show a native message box, and offers small helpers for the
 * JSON-like strings passed to and from it. Show creates the Java object on first use, then posts a
 * call to the current activity's UI thread, with the buttons encoded as a JSON string array.
 * JsonToDictionary and JsonToArray turn flat JSON-like text into a dictionary or a string array
 * without a general JSON parser.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class SysMessageBox
{
    /// <summary>
    /// Shared by every Show call and created by Initialize on first use.
    /// </summary>
    static AndroidJavaObject jo = null;
    static bool initialized = false;

    /// <summary>
    /// A flat parser for one object. Quotes toggle string mode and are dropped, while commas,
    /// colons and braces inside quotes are kept. For example, {"a":"1"} gives a=1.
    /// </summary>
    public static Dictionary<string, string> JsonToDictionary(string json)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string key = string.Empty;
        string value = string.Empty;
        bool inQuotes = false;

        // Unquoted characters that are not separators are kept too, so whitespace survives: { "a"
        // : "1" } gives key " a " and value " 1 ".
        for (int i = 0; i < json.Length; i++)
        {
            switch (json[i])
            {
                // An unquoted opening brace starts over, so a nested object discards the key and
                // value read so far.
                case '{':
                    {
                        if (inQuotes)
                        {
                            value += json[i];
                        }
                        else
                        {
                            key = string.Empty;
                            value = string.Empty;
                        }
                    }
                    break;

                case '}':
                    {
                        if (!inQuotes)
                        {
                            // Dictionary.Add throws on a repeated key; an empty object {} adds an
                            // empty key with an empty value.
                            dic.Add(key, value);
                        }
                        else
                        {
                            value += json[i];
                        }
                    }
                    break;

                case '"':
                    {
                        inQuotes = !inQuotes;
                    }
                    break;

                case ',':
                    {
                        if (inQuotes)
                        {
                            value += json[i];
                        }
                        else
                        {
                            // Each unquoted comma closes a pair, and the closing brace closes the
                            // last pair.
                            dic.Add(key, value);
                            value = string.Empty;
                            key = string.Empty;
                        }
                    }
                    break;

                case ':':
                    {
                        if (inQuotes)
                        {
                            value += json[i];
                        }
                        else
                        {
                            // The text read so far becomes the key.
                            key = value;
                            value = string.Empty;
                        }
                    }
                    break;

                default:
                    {
                        value += json[i];
                    }
                    break;
            }
        }

        return dic;
    }

    /// <summary>
    /// initialized is set only after the Java object is created, so if construction throws, the
    /// next Show tries again.
    /// </summary>
    static void Initialize()
    {
        jo = new AndroidJavaObject("com.syderix.SysMessageBox.SysMessageBox");
        initialized = true;
    }

    /// <summary>
    /// Each item is placed between double quotes exactly as given, e.g. OK and Cancel give
    /// ["OK","Cancel"]; null or empty input gives [].
    /// </summary>
    static string StringArrayToJson(string[] list)
    {
        if (list != null && list.Length > 0)
        {
            string json = "[";

            for (int i = 0; i < list.Length; i++)
            {
                string value = list[i];
                json += "\"";
                json += value;
                json += "\"";

                if (i + 1 < list.Length)
                {
                    json += ",";
                }
                else
                {
                    json += "]";
                }
            }

            return json;
        }

        return "[]";
    }

    static string[] JsonToArray(string json)
    {
        List<string> list = new List<string>();
        // Splitting on brackets, commas, quotes and colons and then dropping empty pieces turns
        // ["OK","Cancel"] into OK and Cancel; an item containing any of those characters is split
        // too, and spaces between items become items.
        string[] items = json.Split(new char[] { '[', ',', '\"', ':', ']' });
        foreach (var item in items)
        {
            if (item != null && item != string.Empty)
            {
                list.Add(item);
            }
        }

        return list.ToArray();
    }

    public static void Show(string classId, string messageId, string title, string message, string[] buttons)
    {
        if (!initialized)
            Initialize();

        if (jo != null)
        {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");

            // The Java call runs on the Android UI thread; the lambda uses the parameters and the
            // static jo but not activity, and the local references are disposed right after
            // posting.
            activity.Call("runOnUiThread", new AndroidJavaRunnable(
                () =>
                {
                    jo.Call("Show", new object[] { classId, messageId, title, message, StringArrayToJson(buttons) });
                }
            ));
            activity.Dispose();
            player.Dispose();
        }
    }
}
