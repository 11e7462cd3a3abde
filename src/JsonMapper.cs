/*
 * Wraps LitJson's mapper under the same class name. The static constructor registers
 * float-to-double export and double-to-float and int-to-long import before either ToObject or
 * ToJson first runs, so float and long fields can round-trip.
 */
using LitJson;
using System;

/// <summary>
/// float・longの変換を登録したjson変換ラッパー
/// </summary>
public class JsonMapper
{

    static JsonMapper()
    {
        LitJson.JsonMapper.RegisterExporter<float>((float obj, LitJson.JsonWriter writer) =>
        {
                    writer.Write(Convert.ToDouble(obj));
        });

        LitJson.JsonMapper.RegisterImporter<double, float>((double input) =>
        {
            return Convert.ToSingle(input);
        });

        LitJson.JsonMapper.RegisterImporter<int, long>((int input) =>
        {
            return Convert.ToInt64(input);
        });
    }

    public static T ToObject<T>(string json)
	{
		return LitJson.JsonMapper.ToObject<T>(json);
	}

	public static string ToJson (object obj)
	{
		return LitJson.JsonMapper.ToJson (obj);
	}
}
