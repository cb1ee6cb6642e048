using UnityEngine;

/// <summary>
/// Gaia 互換シグネチャ定義
/// </summary>
public class JNISignature
{
	/// <summary>
	///    void 用の定数
	/// </summary>
	public const string VOID = "V";

	/// <summary>
	///    Boolean 用の定数
	/// </summary>
	public const string BOOL = "Z";

	/// <summary>
	///    Byte 用の定数
	/// </summary>
	public const string BYTE = "B";

	/// <summary>
	///    Character 用の定数
	/// </summary>
	public const string CHAR = "C";

	/// <summary>
	///    Short 用の定数
	/// </summary>
	public const string SHORT = "S";

	/// <summary>
	///    Integer 用の定数
	/// </summary>
	public const string INT = "I";

	/// <summary>
	///    Long 用の定数
	/// </summary>
	public const string LONG = "J";

	/// <summary>
	///    Float 用の定数
	/// </summary>
	public const string FLOAT = "F";

	/// <summary>
	///    Double 用の定数
	/// </summary>
	public const string DOUBLE = "D";

	/// <summary>
	///    String 用の定数
	/// </summary>
	public const string STRING = "Ljava/lang/String;";

	/// <summary>
	///    クラス型用の定数
	/// </summary>
	private const string CLASS = "L{0};";

	/// <summary>
	///    配列型用の定数
	/// </summary>
	private const string ARRAY = "[{0}";

	/// <summary>
	///    関数用の定数
	/// </summary>
	private const string FUNCTION = "({0}){1}";

	/// <summary>
	///    クラス型シグネチャを取得する
	/// </summary>
	/// <param name="iClassName"> クラス名 </param>
	/// <returns> iClassName に対応したシグネチャ </returns>
	public static string Class(string iClassName)
	{
		// Expects a slash-separated internal name. For example "java/lang/Object" gives
		// "Ljava/lang/Object;".
		return string.Format(CLASS, iClassName);
	}

	/// <summary>
	///    配列型シグネチャを取得する
	/// </summary>
	/// <param name="iSignature"> iSignature からなる配列型シグネチャ の取得 </param>
	/// <returns> iSignatureに対応した配列型シグネチャ </returns>
	public static string Array(string iSignature)
	{
		// Prefixes one "[" per call, so Array(Array(INT)) gives "[[I".
		return string.Format(ARRAY, iSignature);
	}

	/// <summary>
	///    関数シグネチャを取得する
	/// </summary>
	/// <param name="iReturn"> 戻り値のシグネチャ </param>
	/// <param name="iArguments"> 引数シグネチャ </param>
	/// <returns> iReturn, iArguments に対応した関数シグネチャ </returns>
	public static string Function(string iReturn, params string[] iArguments)
	{
		// Arguments are concatenated with no separators, as JNI descriptors require. No arguments
		// gives "()".
		string lArguments = string.Empty;

		for (int i = 0; i < iArguments.Length; i++)
		{
			lArguments += iArguments[i];
		}

		// The return type comes first in the parameters but last in the output. For example
		// Function(VOID, INT, STRING) gives "(ILjava/lang/String;)V".
		return string.Format(FUNCTION, lArguments, iReturn);
	}
}
