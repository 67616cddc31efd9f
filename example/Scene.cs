/*
 * Builds the scene in code. It adds one GameObject carrying each concrete MonoBehaviour type of
 * the scripts' assembly, filed by simple type name in scripts. It then gives every null public or
 * [SerializeField] field declared on each script a value through Fill, and finally wires a few
 * references by hand. Fill points known GameObject fields at other scripts' objects and otherwise
 * hands out blank engine objects from the shared cache. Fields with the same name and type, or
 * paired by joins, get the very same object, so one script's change is seen by the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The scene, built in code as the engine would load it: one GameObject per script in src/, a blank
/// object for every empty engine-object field (shared by field name and type, or joined where scripts
/// name one object differently), and the links the scripts follow with GetComponent.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Keyed by simple type name; Get&lt;T&gt; and the "Class.member" targets of Commands look
    /// scripts up here.
    /// </summary>
    public static Dictionary<string, MonoBehaviour> scripts;
    /// <summary>
    /// Cache of blank objects keyed by lower-cased field name (or its join name), a space, then the
    /// field's type name, e.g. "mycoinstext Text".
    /// </summary>
    static Dictionary<string, object> shared;

    /// <summary>
    /// Element types that get blank objects from Fill; fields of any other type get an empty array,
    /// a new generic instance, or null.
    /// </summary>
    static readonly Type[] engineTypes = { typeof(GameObject), typeof(Transform), typeof(Text), typeof(Image), typeof(Button), typeof(InputField), typeof(Toggle), typeof(Scrollbar), typeof(Sprite), typeof(Texture2D) };

    /// <summary>
    /// GameObject fields with these names are pointed at the named script's own GameObject, so
    /// GetComponent on them finds that script.
    /// </summary>
    static readonly Dictionary<string, string> links = new Dictionary<string, string>
    {
        { "cardDistribution", "CardDistribution" }, { "cardDist", "CardDistribution" }, { "cardDisClass", "CardDistribution" }, { "carddist", "CardDistribution" },
        { "setting", "Setting" }, { "playButtonManager", "PlayAreaButtonManager" }, { "playAreaManager", "PlayAreaButtonManager" },
        { "seeCard", "SeeCard" }, { "inviteFriendToPlayButton", "SampleButtonScript" }, { "ladderboardListButton", "SampleButtonScript" },
    };

    /// <summary>Fields that name one object differently, each with the field name it shares, as a scene
    /// file wires them; Setting.image, the sound icon, is not the avatar.</summary>
    static readonly Dictionary<string, string> joins = new Dictionary<string, string>
    {
        { "PlayAreaButtonManager.playArea", "playAreaGameObject" }, { "PlayAreaButtonManager.exitGame", "gameSelectionGameObject" },
        { "Setting.gameSelectionPanel", "gameSelectionGameObject" }, { "GameSelectionLisener.gameSelection", "gameSelectionGameObject" },
        { "Setting.fbLoginPanel", "fbLoginGameObject" }, { "PlayNow.fbLogin", "fbLoginGameObject" }, { "GuestUserLogin.guestNamePanelGameObject", "guestLoginPanel" },
        { "PlayNow.tournamentPanel", "tournament" }, { "PlayNow.privatePanel", "privateTableCreatePanel" }, { "ThemeChange.themePanel", "themeChangePanel" },
        { "SendGift.sendGiftPanel", "giftPanel" }, { "Chatting.messagePanel", "messageChatPanel" }, { "Setting.settingPanel", "settingPanelOnGameSelection" },
        { "PlayAreaButtonManager.MyCoinstextInGamePlay", "myCoinsText" }, { "TipToDealer.coinsInPlayArea", "myCoinsText" },
        { "TipToDealer.coinsInGameSelectionArea", "myCoinsTextOnGameSelection" }, { "CardDistribution.ChancePanel", "chanceGameObject" }, { "Setting.image", "soundIcon" },
    };

    /// <summary>
    /// Throws KeyNotFoundException when no script of that type name was built.
    /// </summary>
    public static T Get<T>() where T : MonoBehaviour { return (T)scripts[typeof(T).Name]; }

    public static void Build()
    {
        TextWriter output = PlayerLoop.output;
        // PlayerLoop.output is held at null for the whole build and put back at the end.
        PlayerLoop.output = null;
        scripts = new Dictionary<string, MonoBehaviour>();
        shared = new Dictionary<string, object>();
        // Excludes abstract types and anything in a namespace starting with UnityEngine
        // (UnityEngine.UI included). Sorting by name fixes the creation order from run to run.
        foreach (Type type in typeof(CardDistribution).Assembly.GetTypes()
                     .Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && !t.IsAbstract && !(t.Namespace ?? "").StartsWith("UnityEngine"))
                     .OrderBy(t => t.Name))
            scripts[type.Name] = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);

        // The row prefab of the invite and leaderboard lists: its parts are its children.
        var row = (SampleButtonScript)scripts["SampleButtonScript"];
        // The row's parts are made as its own active children before the general pass, which then
        // skips the row, so they are never shared blanks.
        row.face = Child<Image>(row, "face");
        row.name = Child<Text>(row, "name");
        row.inviteButton = Child<Button>(row, "inviteButton");

        // DeclaredOnly leaves inherited fields alone, and only fields still null are filled, so
        // values from field initializers are kept. Value-type fields box to non-null and are never
        // touched.
        foreach (MonoBehaviour script in scripts.Values.Where(s => s != row))
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(script) == null)
                    field.SetValue(script, Fill(script.GetType().Name, field));

        var chat = (Chatting)scripts["Chatting"];
        // Uses the Text that Blank put on the chat input, so the chat log and the input share it.
        chat.chatText = chat.inp.textComponent;
        // My seat's cards, bar and pack panel are the first of the table's.
        var table = (CardDistribution)scripts["CardDistribution"];
        var see = (SeeCard)scripts["SeeCard"];
        // Each of these arrays is filled by Fill with Size entries (5 by default), so index 0
        // exists.
        see.cards = table.cardsGameObject[0];
        see.progressBar = table.loadingBar[0].gameObject;
        see.packPanel = table.packedPanel[0];
        PlayerLoop.output = output;
    }

    /// <summary>
    /// Blank makes the object inactive; a child is moved under the parent and switched on.
    /// </summary>
    static T Child<T>(Component parent, string name) where T : Component
    {
        var child = (T)Blank(name, typeof(T));
        child.transform.SetParent(parent.transform);
        child.gameObject.SetActive(true);
        return child;
    }

    /// <summary>
    /// Rules are checked in order: script links, then strings as "", then boolPosition, then
    /// non-engine types, and last the shared blanks.
    /// </summary>
    static object Fill(string owner, FieldInfo field)
    {
        Type type = field.FieldType;
        if (type == typeof(GameObject) && links.TryGetValue(field.Name, out string target))
            return scripts[target].gameObject;
        if (type == typeof(string))
            return "";
        // boolPosition gets five zeros rather than the empty array other non-engine arrays get.
        if (type == typeof(int[]) && field.Name == "boolPosition")
            return new int[5];
        Type element = type.IsArray ? type.GetElementType() : type;
        if (!engineTypes.Contains(element))
            return type.IsArray ? Array.CreateInstance(element, 0) : type.IsGenericType ? Activator.CreateInstance(type) : null;
        // For PlayNow.fbLogin the join gives "fbLoginGameObject", so the key is "fblogingameobject
        // GameObject", the same as Setting.fbLoginPanel's. Array fields end in "[]" in their type
        // name, so they never share with a single field of the same name.
        string key = (joins.TryGetValue(owner + "." + field.Name, out string joined) ? joined : field.Name).ToLowerInvariant() + " " + type.Name;
        if (!shared.TryGetValue(key, out object value))
        {
            // The blank is named after whichever owner asked first; later sharers get the same
            // object under that name.
            string name = owner + "." + field.Name;
            if (type.IsArray)
            {
                // Every slot gets its own blank, named like "CardDistribution.cards[0]".
                var array = Array.CreateInstance(element, Size(field.Name));
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Blank(name + "[" + i + "]", element), i);
                value = array;
            }
            else
                value = Blank(name, element);
            shared[key] = value;
        }
        return value;
    }

    /// <summary>
    /// Array lengths are looked up by field name alone, whatever script owns the field:
    /// "dealerImages" gives 8, and any unlisted name gives 5.
    /// </summary>
    static int Size(string field)
    {
        switch (field)
        {
            case "userImages": case "challAmountText": case "playerNameAndStatus":
            case "giftAnim0": case "giftAnim1": case "giftAnim2": case "giftAnim3": case "giftAnim4":
                return 4;
            case "cardsImages": case "cards": case "giftImages":
                return 15;
            case "cardsSprite": case "cardSprite":
                return 52;
            case "myCardImage": case "themesList":
                return 3;
            case "dealerImages":
                return 8;
            case "spriteimage":
                return 2;
            default:
                return 5;
        }
    }

    /// <summary>A blank object of that type; a GameObject (or Transform) carries an Image and a Text.</summary>
    static Object Blank(string name, Type type)
    {
        // Sprite and Texture2D are not components, so they are made directly without a GameObject.
        if (type == typeof(Sprite))
            return new Sprite { name = name };
        if (type == typeof(Texture2D))
            return new Texture2D(128, 128) { name = name };
        var go = new GameObject(name);
        // Every blank GameObject starts inactive; only Child switches its objects on.
        go.SetActive(false);
        if (type == typeof(GameObject) || type == typeof(Transform))
        {
            go.AddComponent<Image>();
            go.AddComponent<Text>();
            return type == typeof(GameObject) ? go : go.transform;
        }
        // Any other component type is added on its own.
        if (type != typeof(InputField))
            return go.AddComponent(type);
        // An InputField also gets a Text on the same object as its textComponent, which Build
        // hands to Chatting.chatText.
        var input = go.AddComponent<InputField>();
        input.textComponent = go.AddComponent<Text>();
        return input;
    }
}
