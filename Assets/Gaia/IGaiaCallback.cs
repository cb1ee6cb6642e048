using System.Collections.Generic;

/// <summary>
/// GAIAからの返却を受け取るインターフェース / Receives the answers of GAIA.
/// </summary>
public interface IGaiaCallback
{
	/// <summary>
	///    GAIA から結果が返された時に呼び出される / It is called when GAIA hands over result.
	/// </summary>
	/// <param name="iParameters">GAIA の返した結果 / The result that GAIA has return</param>
	void Call(Dictionary<string, object> iParameters);
}
