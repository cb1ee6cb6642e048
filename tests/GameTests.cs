/*
 * Tests two scripts of the game's scenes: a loading tip picks one of six texts and sets the sprite
 * that goes with that text, and a stage puts the texture its number chooses onto the material of a
 * map object's renderer.
 */
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    [Fact]
    public void LoadingTipShowsOneOfTheSixTipsWithItsSprite()
    {
        // Each row pairs a tip text with its sprite; the test accepts any row and checks only that
        // the sprite matches the text shown.
        string[,] tips =
        {
            { "开启金箱子会获得极品装备奖励哦!", "Item002" }, { "记得要及时收取得到的奖励哦。", "Item002" }, { "银箱子的宝箱钥匙可以使用银币购买哦。", "Item006" },
            { "想要击败强力的BOSS？你需要更强的武器！", "BigGUN" }, { "好的防护服会减少敌人对你造成的伤害。", "Guard001" }, { "使用金币可以购买金箱子钥匙哦。", "Item005" },
        };
        BlackTextChange tip = Program.AddLoadingTip();

        Scene.Frame();

        int shown = -1;
        for (int i = 0; i < 6; i++)
        {
            // The label shows the tip after two newlines.
            if (tip.Lable_Text1.text == "\n\n" + tips[i, 0]) shown = i;
        }
        Assert.NotEqual(-1, shown);
        Assert.Equal(tips[shown, 1], tip.pic_01.spriteName);
    }

    [Fact]
    public void StageTextureGoesOnTheMaterialOfTheRendererTheTagNames()
    {
        Program.AddStage(101);
        Scene.Frame();
        Assert.Equal("tex_map001_ship_alpha", TextureOn("map001_ship_alpha"));

        // Clear also forgets which components have had Start, so the second stage starts afresh.
        Scene.Clear();
        Program.AddStage(203);
        Scene.Frame();
        // Stage 203 puts the map004 texture on the map006 object; the map004 object is still
        // found, but its material has no texture.
        Assert.Equal("tex_map004_town_alpha", TextureOn("map006_town_alpha"));
        Assert.Null(TextureOn("map004_town_alpha"));
    }

    /// <summary>The name of the main texture on the renderer's material.</summary>
    static string TextureOn(string map)
    {
        return At<Renderer>("Stage/" + map).material.GetTexture("_MainTex")?.name;
    }
}
