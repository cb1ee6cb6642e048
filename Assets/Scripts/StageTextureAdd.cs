/*
 * Puts a stage's alpha texture on one scene object's material at startup. stageTag, set in the
 * inspector, picks both the object under Stage to look up and the texture path to load through
 * Resources. The loaded asset is then set as that material's main texture. Tags 1 and 2 use
 * RaidBoss assets, 101 to 105 use Stage1, 201 to 205 use Stage2 and 301 to 305 use Stage3, and
 * several tags share the same object and texture.
 */
using UnityEngine;

public class StageTextureAdd : MonoBehaviour {

    /// <summary>
    /// Matched against the cases in Start. Any value not listed leaves material and obj null.
    /// </summary>
    public int stageTag;            //给此脚本的参数标记
    /// <summary>
    /// Holds the found renderer's material between the lookup and SetTexture.
    /// </summary>
    Material material;              //引用要附加材质的游戏对象本身的材质
    /// <summary>
    /// Asset returned by Resources.Load, which is null if nothing exists at that path.
    /// </summary>
    Object obj;                     //贴图的名字
    
	// Use this for initialization
	void Start () {
	
        // Each case pairs an object path for GameObject.Find with a Resources path given without a
        // file extension.
        switch (stageTag)
        {
            case 1:
                // Renderer.material gives this renderer its own material instance, so the texture
                // set below changes only this object.
                material = GameObject.Find("Stage/map100_arena_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("RaidBoss/Model/Common/tex_map100_arena_alpha");
                break;
            case 2:
                material = GameObject.Find("Stage/map101_arenaBird_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("RaidBoss/Model/Common/tex_map101_arenaBird_alpha");
                break;

            //关卡·海边
            case 101:
                material = GameObject.Find("Stage/map001_ship_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage1/Model/Common/StageTex/tex_map001_ship_alpha");
                break;
            // Tags 102 and 103 both use the inside-ship object and texture, while 101, 104 and 105
            // use the ship ones.
            case 102:
                material = GameObject.Find("Stage/map002_insideShip_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage1/Model/Common/StageTex/tex_map002_insideship_alpha");
                break;
            case 103:
                material = GameObject.Find("Stage/map002_insideShip_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage1/Model/Common/StageTex/tex_map002_insideship_alpha");
                break;
            case 104:
                material = GameObject.Find("Stage/map001_ship_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage1/Model/Common/StageTex/tex_map001_ship_alpha");
                break;
            case 105:
                material = GameObject.Find("Stage/map001_ship_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage1/Model/Common/StageTex/tex_map001_ship_alpha");
                break;

            //关卡·城镇
            case 201:
                material = GameObject.Find("Stage/map004_town_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage2/Model/Common/StageTex/tex_map004_town_alpha");
                break;
            case 202:
                material = GameObject.Find("Stage/map005_townAlley_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage2/Model/Common/StageTex/tex_map005_townAlley_alpha");
                break;
            case 203:
                // Tags 203 and 205 find the map006 object but load the same map004 texture as tag
                // 201.
                material = GameObject.Find("Stage/map006_town_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage2/Model/Common/StageTex/tex_map004_town_alpha");
                break;
            case 204:
                material = GameObject.Find("Stage/map005_townAlley_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage2/Model/Common/StageTex/tex_map005_townAlley_alpha");
                break;
            case 205:
                material = GameObject.Find("Stage/map006_town_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage2/Model/Common/StageTex/tex_map004_town_alpha");
                break;

            //关卡·森林
            case 301:
                material = GameObject.Find("Stage/map012_smallBay_alpha").GetComponent<Renderer>().material;
                // Stage3 textures sit directly under Model/Common, without the StageTex folder
                // used for Stage1 and Stage2.
                obj = Resources.Load("Stage3/Model/Common/tex_map012_smallbay_alpha");
                break;
            case 302:
                material = GameObject.Find("Stage/map012_smallBay_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage3/Model/Common/tex_map012_smallbay_alpha");
                break;
            case 303:
                material = GameObject.Find("Stage/map009_bigTree_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage3/Model/Common/tex_map009_bigTree_alpha");
                break;
            case 304:
                material = GameObject.Find("Stage/map009_bigTree_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage3/Model/Common/tex_map009_bigTree_alpha");
                break;
            case 305:
                material = GameObject.Find("Stage/map009_bigTree_alpha").GetComponent<Renderer>().material;
                obj = Resources.Load("Stage3/Model/Common/tex_map009_bigTree_alpha");
                break;
        }



                                                                //Debug
        Debug.Log( "StageTextureAdd " + " stageTag: " + stageTag + "-----Material Name : " + material + "-----Start Load Texture now : " + obj);

        // The texture goes on the shader's main texture. If the asset is not a Texture2D, the cast
        // passes null.
        material.SetTexture("_MainTex", obj as Texture2D);
	}
}
