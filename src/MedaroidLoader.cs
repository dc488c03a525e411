/*
 * Loads the list of Medaroid records from an XML text resource and builds a sprite for each record
 * from a texture named by its id. The sprites are cached by record name in static state that
 * GetSprite reads, so LoadAll must run before GetSprite. LoadAll also maps each id to its list
 * position, which it uses to mark purchased records, and passes the record matching the stored
 * current choice to Attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

public class MedaroidLoader
{

    private static string resourcePath = "Data/Medaroid";
    private static string spritePathBig = "MedaroidBig/";
    private static string spritePath = "Medaroid/";

    private static List<Sprite> sprites;
    /// <summary>
    /// Maps a record id to its position in the list from the latest LoadAll; if an id repeats, the
    /// last position wins.
    /// </summary>
    private static Dictionary<int,int> idIndex = new Dictionary<int,int>();
    private static Dictionary<string, int> spriteIndex;
    /// <summary>
    /// Keyed by record name and static, so a name seen again, even in a later LoadAll call, keeps
    /// its first sprite.
    /// </summary>
    private static Dictionary<string, Sprite> spriteList = new Dictionary<string, Sprite>();
    
    /// <summary>
    /// Pixels per unit for the small sprites: a 200-pixel-wide texture becomes 2 world units wide.
    /// </summary>
    private static float scale = 100;

    public static List<Medaroid> LoadAll(){
        //XMLからMedaroidのセットを読み込む
        List<Medaroid> data = GetData();

        //画像の登録
        for(int i = 0; i < data.Count; i++){
            // The path is the folder plus the id, so id 5 loads "Medaroid/5".
            Texture2D tex = (Texture2D)Resources.Load(spritePath + data[i].id);
            Sprite sp = Sprite.Create( tex, new Rect( 0, 0, tex.width, tex.height ), new Vector2( 0.5f,0.5f), scale);
            sp.name = data[i].name;
            if(!spriteList.ContainsKey(data[i].name)){
                spriteList.Add(data[i].name, sp);
            }
            if(!idIndex.ContainsKey(data[i].id)){
                idIndex.Add(data[i].id,i);
            }else{
                idIndex[data[i].id] = i;
            }
            
            //現在のメダロットの登録
            if(PlayerPrefs.GetString("current_medaroid", data[0].name) == data[i].name){
                // With nothing stored, the default is the first record's name, so the first record
                // becomes current.
                Attributes.SetMedaroid(data[i]);
            }
        }
        //DLCはあくまで購入してね
        data[0].isPurchased = true;
        // The first record is always marked purchased, and every purchased id must be in idIndex
        // or the lookup throws KeyNotFoundException.
        foreach(int id in Attributes.GetPurchaseMedaroidsId()){
            data[idIndex[id]].isPurchased = true;
        }
        return data;
    }

    //メダロットのデータを取得する
    static List<Medaroid> GetData(){
        List<Medaroid> data = new List<Medaroid>();
        TextAsset xml = Resources.Load(resourcePath) as TextAsset;

        XmlSerializer serializer = new XmlSerializer(typeof(List<Medaroid>));
        StringReader sr = new StringReader(xml.text);

        // The as cast gives null if the deserialized object is not a List<Medaroid>.
        data = serializer.Deserialize(sr) as List<Medaroid>;
        sr.Close();

        return data;
    }

    //メダロットの画像の取得
    public static Sprite GetBigSprite(Medaroid medaroid){
        // Uses the big-sprite folder and the default pixels per unit instead of the scale field,
        // and caches nothing, so each call creates a new sprite.
        Texture2D tex = (Texture2D)Resources.Load(spritePathBig + medaroid.id);
        Sprite sp = Sprite.Create( tex, new Rect( 0, 0, tex.width, tex.height ),
                                   new Vector2( 0.5f,0.5f));
        return sp;
    }

    //メダロットの名前変換テーブルを生成する
    public static Dictionary<string,int> GetMedaroidNameIndex(List<Medaroid> data){
        Dictionary<string, int> index = new Dictionary<string, int>();
        for(int i = 0; i < data.Count; i++){
            // Maps name to id; a repeated name makes Add throw ArgumentException.
            index.Add(data[i].name, data[i].id);
        }
        return index;
    }

    public static Sprite GetSprite(string medaroidName){
        // Throws KeyNotFoundException for a name that LoadAll did not cache.
        return spriteList[medaroidName];
    }
}
