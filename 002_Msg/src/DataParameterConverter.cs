/*
 * Turns the string cells of parameter tables into typed values. Each ParameterStruct holds a
 * DataType parsed from its type cell. GetGameConfig looks up a key, converts Value with the
 * private to* parser for that type, and then passes the result through Convert.ChangeType to the
 * caller's T. A missing key yields the caller's default. Array values separate elements with '/',
 * and Vector3Array separates whole vectors with '|'.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Paremeter的資料讀取方式
/// </summary>
public class DataParameterConverter : MonoBehaviour
{
    /// <summary>
    /// The member names are the exact text expected in a parameter table's type column.
    /// </summary>
    public enum DataType
    {
        Bool,
        Float,
        FloatArray,
        Integer,
        IntegerArray,
        String,
        Vector3,
        Vector2,
        Vector3Array,
    }

    public static DataType GetTypeByString(string type)
    {
        // Throws ArgumentException for text that is not a member name, including a case mismatch.
        return (DataType)Enum.Parse(typeof(DataType), type);
    }

    /// <summary>
    /// 用Key直接撈資料
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static T GetUsamifuroaDataByDataKey<T>(string key, T defaultValue)
    {
        // Throws KeyNotFoundException, via GetUsamifuroaParameter, if that table has not been
        // downloaded.
        return GetGameConfig<T>(DataConvertBase<DataManager>.Instance.GetUsamifuroaParameter(), key, defaultValue);
    }

    /// <summary>
    /// 用key直接撈資料
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static T GetMainGameDataByDataKey<T>(string key, T defaultValue)
    {
        return GetGameConfig<T>(DataConvertBase<DataManager>.Instance.GetMainParameter(), key, defaultValue);
    }

    /// <summary>
    /// 取得參數
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="table"></param>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static T GetGameConfig<T>(Dictionary<string, DataManager.ParameterStruct> table, string key, T defaultValue)
    {
        // Only a missing key falls through to defaultValue. A present key whose text fails to
        // parse throws (for example, FormatException from float.Parse) rather than using the
        // default.
        if (table.ContainsKey(key))
        {
            var parameter = table[key];
            if (parameter != null)
                switch (parameter.Type)
                {
                    case DataType.Bool:
                        // Convert.ChangeType converts between primitive types; for example, a
                        // Float cell of 2.5 requested as int gives 2, because the conversion
                        // rounds half to even. Results that are not IConvertible, such as float[]
                        // and Vector3, pass through only when T is exactly that type; otherwise
                        // InvalidCastException is thrown.
                        return (T)Convert.ChangeType(toBool(parameter.Value), typeof(T));

                    case DataType.Float:
                        return (T)Convert.ChangeType(toFloat(parameter.Value), typeof(T));

                    case DataType.FloatArray:
                        return (T)Convert.ChangeType(toFloatArray(parameter.Value), typeof(T));

                    case DataType.Integer:
                        return (T)Convert.ChangeType(toInteger(parameter.Value), typeof(T));

                    case DataType.IntegerArray:
                        return (T)Convert.ChangeType(toIntegerArray(parameter.Value), typeof(T));

                    case DataType.String:
                        return (T)Convert.ChangeType(parameter.Value, typeof(T));

                    case DataType.Vector3:
                        return (T)Convert.ChangeType(toVector3(parameter.Value), typeof(T));

                    case DataType.Vector2:
                        return (T)Convert.ChangeType(toVector2(parameter.Value), typeof(T));

                    case DataType.Vector3Array:
                        return (T)Convert.ChangeType(toVector3Array(parameter.Value), typeof(T));

                    // Reached only for DataType values outside the named members, after which the
                    // method falls back to defaultValue.
                    default:
                        break;
                }
        }

        return (T)Convert.ChangeType(defaultValue, typeof(T));
    }

    /// <summary>
    /// Performs the same per-type conversion as GetGameConfig, but on a value the caller already
    /// has, with no table lookup.
    /// </summary>
    public static T ConverType<T>(DataType type, string value, T defaultValue)
    {
        switch (type)
        {
            case DataType.Bool:
                return (T)Convert.ChangeType(toBool(value), typeof(T));

            case DataType.Float:
                return (T)Convert.ChangeType(toFloat(value), typeof(T));

            case DataType.FloatArray:
                return (T)Convert.ChangeType(toFloatArray(value), typeof(T));

            case DataType.Integer:
                return (T)Convert.ChangeType(toInteger(value), typeof(T));

            case DataType.IntegerArray:
                return (T)Convert.ChangeType(toIntegerArray(value), typeof(T));

            case DataType.String:
                return (T)Convert.ChangeType(value, typeof(T));

            case DataType.Vector3:
                return (T)Convert.ChangeType(toVector3(value), typeof(T));

            case DataType.Vector2:
                return (T)Convert.ChangeType(toVector2(value), typeof(T));

            case DataType.Vector3Array:
                return (T)Convert.ChangeType(toVector3Array(value), typeof(T));

            default:
                return (T)Convert.ChangeType(defaultValue, typeof(T));
        }
    }

    private static bool toBool(string value)
    {
        return bool.Parse(value);
    }

    private static float toFloat(string value)
    {
        // The en-US culture fixes '.' as the decimal separator, so "0.5" parses the same on
        // devices whose locale uses a comma.
        CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");

        return float.Parse(value, provider);
    }

    private static float[] toFloatArray(string value)
    {
        // Empty segments are dropped, so "1/2/" gives [1, 2] and an empty string gives an empty
        // array.
        return Array.ConvertAll(value.Split('/', StringSplitOptions.RemoveEmptyEntries), toFloat);
    }

    private static int toInteger(string value)
    {
        return int.Parse(value);
    }

    private static int[] toIntegerArray(string value)
    {
        return Array.ConvertAll(value.Split('/', StringSplitOptions.RemoveEmptyEntries), toInteger);
    }

    private static Vector3 toVector3(string value)
    {
        var value3 = Array.ConvertAll(value.Split('/', StringSplitOptions.RemoveEmptyEntries), toFloat);

        // Needs at least three numbers; extra numbers are ignored and fewer throw
        // IndexOutOfRangeException. "1/2/3" gives (1, 2, 3).
        return new Vector3(value3[0], value3[1], value3[2]);
    }

    private static Vector2 toVector2(string value)
    {
        var value3 = Array.ConvertAll(value.Split('/', StringSplitOptions.RemoveEmptyEntries), toFloat);

        // Uses the first two numbers, so "1/2/3" gives (1, 2). Fewer than two numbers throws
        // IndexOutOfRangeException.
        return new Vector2(value3[0], value3[1]);
    }

    private static Vector3[] toVector3Array(string value)
    {
        // "0/1/2|3/4/5" gives two vectors. Empty segments between '|' separators are dropped, and
        // each remaining segment needs three numbers.
        var values = value.Split('|', StringSplitOptions.RemoveEmptyEntries);

        Vector3[] newVector3 = new Vector3[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            var value3 = Array.ConvertAll(values[i].Split('/', StringSplitOptions.RemoveEmptyEntries), toFloat);
            newVector3[i] = new Vector3(value3[0], value3[1], value3[2]);
        }

        return newVector3;
    }
}
