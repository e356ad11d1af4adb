/*
 * Supplies emoji sets: an empty model, one parsed from a server channel response into the main
 * model, or a built-in list of sixteen emojis with sprites loaded from Resources.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

public class EmojiUpdates
{

    public static EmojisModel getEmojis()
    {
        // The returned model's emojis list is left null.
        EmojisModel emojisModel = new EmojisModel();
        return emojisModel;
    }

    public static void updateEmojiChats(MainModel mainModel, ChannelResponse response)
    {
        JObject jObject = response.data;
        // success is read as a boolean; the parsed payload sits under response.
        bool success = (bool)jObject["success"];

        // A response not marked success leaves the main model's emojis as they were.
        if (success)
        {
            try
            {

                // The payload is turned back into text and parsed as an EmojisModel, whose JSON
                // key is emojis.
                string responseData = response.data["response"].ToString();

                EmojisModel emojis = JsonConvert.DeserializeObject<EmojisModel>(responseData);

                // The whole model is replaced, not merged.
                mainModel.emojisModel = emojis;
            }
            catch
            {
                // Parse failures are logged, and the earlier emojis are kept.
                Debug.LogError("Invalid Chats JSON: " + response.data.ToString());
            }
        }
    }

    /// <summary>
    /// Builds sixteen local emojis in display order with ids Emoji001 to Emoji016, each marked
    /// downloaded and given no URL; each sprite is loaded by asset name from a Resources folder.
    /// </summary>
    public static EmojisModel EmojisList()
    {
        EmojisModel emojisModel = new EmojisModel();
        emojisModel.emojis = new List<EmojiModel>();

        EmojiModel emojiGift = new EmojiModel();
        emojiGift.emojiName = "Gift";
        emojiGift.emojiId = "Emoji001";
        // Resources.Load returns null when no Sprite asset has this name, leaving the emoji
        // without an image.
        emojiGift.emojiSprite = Resources.Load<Sprite>("Gift");
        emojiGift.isDownloaded = true;
        emojisModel.emojis.Add(emojiGift);

        // Displayed as "Say Hi!" but loads the asset named Hi.
        EmojiModel emojiHi = new EmojiModel();
        emojiHi.emojiName = "Say Hi!";
        emojiHi.emojiId = "Emoji002";
        emojiHi.emojiSprite = Resources.Load<Sprite>("Hi");
        emojiHi.isDownloaded = true;
        emojisModel.emojis.Add(emojiHi);

        EmojiModel emojiJingle = new EmojiModel();
        emojiJingle.emojiName = "Jingle";
        emojiJingle.emojiId = "Emoji003";
        emojiJingle.emojiSprite = Resources.Load<Sprite>("Jigle");
        emojiJingle.isDownloaded = true;
        emojisModel.emojis.Add(emojiJingle);

        EmojiModel emojiLol = new EmojiModel();
        emojiLol.emojiName = "LOL";
        emojiLol.emojiId = "Emoji004";
        emojiLol.emojiSprite = Resources.Load<Sprite>("LOL");
        emojiLol.isDownloaded = true;
        emojisModel.emojis.Add(emojiLol);

        EmojiModel emojiMoney = new EmojiModel();
        emojiMoney.emojiName = "Money";
        emojiMoney.emojiId = "Emoji005";
        emojiMoney.emojiSprite = Resources.Load<Sprite>("Money");
        emojiMoney.isDownloaded = true;
        emojisModel.emojis.Add(emojiMoney);

        EmojiModel emojiSick = new EmojiModel();
        emojiSick.emojiName = "Sick";
        emojiSick.emojiId = "Emoji006";
        emojiSick.emojiSprite = Resources.Load<Sprite>("Sick");
        emojiSick.isDownloaded = true;
        emojisModel.emojis.Add(emojiSick);

        EmojiModel emojiThumbsUp = new EmojiModel();
        emojiThumbsUp.emojiName = "Thumbs Up";
        emojiThumbsUp.emojiId = "Emoji007";
        // Asset names may contain spaces and must match exactly.
        emojiThumbsUp.emojiSprite = Resources.Load<Sprite>("Thumbs Up");
        emojiThumbsUp.isDownloaded = true;
        emojisModel.emojis.Add(emojiThumbsUp);

        EmojiModel emojiThumbsDown = new EmojiModel();
        emojiThumbsDown.emojiName = "Thumbs Down";
        emojiThumbsDown.emojiId = "Emoji008";
        emojiThumbsDown.emojiSprite = Resources.Load<Sprite>("Thumbs Down");
        emojiThumbsDown.isDownloaded = true;
        emojisModel.emojis.Add(emojiThumbsDown);

        EmojiModel emojiWTF = new EmojiModel();
        emojiWTF.emojiName = "WTF";
        emojiWTF.emojiId = "Emoji009";
        emojiWTF.emojiSprite = Resources.Load<Sprite>("WTF");
        emojiWTF.isDownloaded = true;
        emojisModel.emojis.Add(emojiWTF);

        EmojiModel emojiAnger = new EmojiModel();
        emojiAnger.emojiName = "Anger";
        emojiAnger.emojiId = "Emoji010";
        emojiAnger.emojiSprite = Resources.Load<Sprite>("Anger");
        emojiAnger.isDownloaded = true;
        emojisModel.emojis.Add(emojiAnger);

        EmojiModel emojiCheers = new EmojiModel();
        emojiCheers.emojiName = "Cheers";
        emojiCheers.emojiId = "Emoji011";
        emojiCheers.emojiSprite = Resources.Load<Sprite>("Cheers");
        emojiCheers.isDownloaded = true;
        emojisModel.emojis.Add(emojiCheers);

        EmojiModel emojiClap = new EmojiModel();
        emojiClap.emojiName = "Clap";
        emojiClap.emojiId = "Emoji012";
        emojiClap.emojiSprite = Resources.Load<Sprite>("Clap");
        emojiClap.isDownloaded = true;
        emojisModel.emojis.Add(emojiClap);

        // Shown as Thug; its sprite is the asset named Cool.
        EmojiModel emojiThug = new EmojiModel();
        emojiThug.emojiName = "Thug";
        emojiThug.emojiId = "Emoji013";
        emojiThug.emojiSprite = Resources.Load<Sprite>("Cool");
        emojiThug.isDownloaded = true;
        emojisModel.emojis.Add(emojiThug);

        EmojiModel emojiCry = new EmojiModel();
        emojiCry.emojiName = "Cry";
        emojiCry.emojiId = "Emoji014";
        emojiCry.emojiSprite = Resources.Load<Sprite>("Cry");
        emojiCry.isDownloaded = true;
        emojisModel.emojis.Add(emojiCry);

        // Shown as What?; its sprite is the asset named Dont Know.
        EmojiModel emojiWhat = new EmojiModel();
        emojiWhat.emojiName = "What?";
        emojiWhat.emojiId = "Emoji015";
        emojiWhat.emojiSprite = Resources.Load<Sprite>("Dont Know");
        emojiWhat.isDownloaded = true;
        emojisModel.emojis.Add(emojiWhat);

        // The display name has a space; the asset name Facepalm does not.
        EmojiModel emojiFacepalm = new EmojiModel();
        emojiFacepalm.emojiName = "Face palm";
        emojiFacepalm.emojiId = "Emoji016";
        emojiFacepalm.emojiSprite = Resources.Load<Sprite>("Facepalm");
        emojiFacepalm.isDownloaded = true;
        emojisModel.emojis.Add(emojiFacepalm);

        // Each call builds a fresh list, so changing one returned list leaves later ones
        // unaffected.
        return emojisModel;
    }
}
