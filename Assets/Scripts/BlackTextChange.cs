/*
 * Picks one of six tips at start and sets the label text and the sprite from the same random
 * index.
 */
using UnityEngine;

/// <summary>
/// ブラックインのテキストチェンジスクリプト
/// </summary>


public class BlackTextChange : MonoBehaviour {

	public UILabel Lable_Text1;
	public UISprite pic_01;
	string[] textArray = {"\n\n开启金箱子会获得极品装备奖励哦!", "\n\n记得要及时收取得到的奖励哦。", "\n\n银箱子的宝箱钥匙可以使用银币购买哦。", "\n\n想要击败强力的BOSS？你需要更强的武器！", "\n\n好的防护服会减少敌人对你造成的伤害。", "\n\n使用金币可以购买金箱子钥匙哦。" };
	string[] textureArray = { "Item002", "Item002", "Item006", "BigGUN", "Guard001", "Item005" };

	void Start () {
		// The integer overload excludes the upper bound, so num is 0 to 5.
		int num = Random.Range(0, 6);
		Lable_Text1.text = textArray[num]; 
		pic_01.spriteName = textureArray[num]; 	
	}
	
	void Update () {
		
	}
}
