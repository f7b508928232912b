/*
 * Builds a static table of interface strings keyed by codes such as "@1001", shared by the whole
 * process. On the first lookup it fills either a Chinese or an English set, chosen from the
 * language setting. Dic fills msData once and returns it, and Lis and Tem both call Dic first, so
 * callers never have to initialize anything. Tem joins its arguments with colons and looks up that
 * exact key, returning null when the key is absent. Lis returns every entry whose key equals the
 * given colon-separated prefix or extends it by further segments. Some values are display text and
 * others are slash-separated paths.
 */
using System.Collections.Generic;
using System.Text;
using TORVILOR;
using UnityEngine;

/// <summary>
/// Each instance is a plain key and text pair. Callers receive the same objects that sit in msData,
/// so changing a returned entry's text changes it for every later lookup.
/// </summary>
public class StringsTemplate
{
    /// <summary>
    /// Shared by every caller for the life of the process. Within this class only Dic adds to it,
    /// and it uses each entry's key field as the dictionary key.
    /// </summary>
    protected static Dictionary<string, StringsTemplate> msData = new Dictionary<string, StringsTemplate>();
    /// <summary>
    /// Stays true once set, so the language set chosen on the first call is the only one ever
    /// loaded.
    /// </summary>
    protected static bool msIsInit = false;

    public string key;

    /// <summary>
    /// Either display text, possibly with embedded \n line breaks, or a slash-separated path,
    /// depending on the key. The class itself never interprets it.
    /// </summary>
    public string text;

    /// <summary>
    /// Prefix search by whole segments. It ensures the table exists, then scans every entry, so its
    /// cost grows with the table size, and results come in dictionary enumeration order.
    /// </summary>
    public static List<StringsTemplate> Lis(params object[] keys)
    {
        // Fills the table on first use, so a Lis call that runs before any Tem or Dic call still
        // sees all entries.
        Dic();
        // Starts empty, so calling Lis with no arguments leaves keyStr as "" and every entry
        // matches.
        var keyStr = string.Empty;
        // Each argument is one segment. A null element throws when ToString is called on it.
        foreach (var k in keys)
        {
            // Every segment gets a trailing colon, including the last one. For example, ("@10", 5)
            // builds "@10:5:".
            keyStr += k.ToString() + ":";
        }

        // A new list on each call, so callers can change the list without touching msData, though
        // its items are the shared instances.
        var list = new List<StringsTemplate>();
        foreach (var kp in msData)
        {
            // Adding a colon to the stored key makes the trailing colon in keyStr work as a
            // segment boundary. With keyStr "@1001:", the key "@1001" becomes "@1001:" and
            // matches, "@10010" becomes "@10010:" and does not, and keyStr "@100:" matches
            // neither. The one-argument StartsWith overload compares using the current culture.
            if ((kp.Key + ":").StartsWith(keyStr))
            {
                // Only the value is collected; a caller that needs the key reads it from the
                // entry's key field.
                list.Add(kp.Value);
            }
        }

        // Returns an empty list, never null, when nothing matches.
        return list;
    }

    /// <summary>
    /// Returns the shared table and fills it only on the first call. The language is read once, so
    /// changing the setting later does not switch strings that are already loaded.
    /// </summary>
    public static Dictionary<string, StringsTemplate> Dic()
    {
        // Every later call goes straight to the return, so the 102 entries are built only once.
        if (!msIsInit)
        {
            // The flag is raised before any entry is added. If Add throws partway through, for
            // example on a repeated key, msData stays partly filled and later calls do not retry.
            msIsInit = true;
            // Reused as a local only. Each block creates a fresh instance before setting key and
            // text, so no two keys share one object.
            StringsTemplate tempData;
            // The enum value's name is lower-cased before the comparison, so only the spelling of
            // the name matters. SettingReader.ScriptableObject must be reachable when the first
            // lookup happens, or this line throws.
            string languageStr = SettingReader.ScriptableObject.Language.ToString().ToLower();
            // Only this exact name selects the Chinese set, and any other language value falls
            // through to the English set. Both branches register the same keys, @1001 through
            // @1102 in order, so a key found under one language is also found under the other.
            if (languageStr == "chinese")
            {
                //Login
                tempData = new StringsTemplate();
                tempData.key = "@1001";
                // This value is a slash-separated path with a language suffix, not display text.
                // The English branch stores the path without the suffix under the same key.
                tempData.text = "Login/logo_cn";
                // Dictionary.Add throws when the key is already present, so each key may appear
                // only once per branch.
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1002";
                tempData.text = "关卡";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1003";
                // Differs from @1002 only by its trailing space, which is kept as part of the
                // stored text. The English pair differs the same way, plus in letter case.
                tempData.text = "关卡 ";
                msData.Add(tempData.key, tempData);

                //Game
                tempData = new StringsTemplate();
                tempData.key = "@1004";
                tempData.text = "剩余刀数:";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1005";
                tempData.text = "块数：";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1006";
                // The \n escape stores a real line break, so this text spans two lines wherever it
                // is shown as-is.
                tempData.text = "免费\n提示";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1007";
                tempData.text = "提示";
                // The same text is stored under @1007, @1021 and @1053 here, but the English
                // branch gives those keys three different words. Merging the keys would change the
                // English output.
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1008";
                // @1008 through @1010 hold paths in one folder that differ only in the final name,
                // each with the language suffix.
                tempData.text = "GamePlay/fail_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1009";
                tempData.text = "GamePlay/pass_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1010";
                tempData.text = "GamePlay/perfect_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1011";
                // @1011 to @1013 are three separate fixed messages. Which one appears is decided
                // by the caller's key, not by any logic here.
                tempData.text = "面积差距太大了！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1012";
                tempData.text = "块数太多了！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1013";
                tempData.text = "块数太少了！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1014";
                tempData.text = "想获得所有的\n星星和皇冠吗？";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1015";
                // Contains a \n, while the English version of @1015 uses two, so the number of
                // lines differs between languages.
                tempData.text = "广告还没有准备好，\n请稍后再试。";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1016";
                tempData.text = "通过上一关后解锁。";
                msData.Add(tempData.key, tempData);

                //公共
                tempData = new StringsTemplate();
                tempData.key = "@1017";
                tempData.text = "确定";
                msData.Add(tempData.key, tempData);

                //Store
                tempData = new StringsTemplate();
                tempData.key = "@1018";
                // @1018 and @1019 hold paths in the same folder as @1001, again with the Chinese
                // suffix.
                tempData.text = "Login/Store_noads_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1019";
                tempData.text = "Login/Store_restore_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1020";
                // The space before the \n is part of the stored text, the same as in the English
                // version of this key.
                tempData.text = "恭喜你! \n你解锁了新篇章。";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1021";
                tempData.text = "提示";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1022";
                tempData.text = "Tutorial/p_cn";
                msData.Add(tempData.key, tempData);

                //Item
                tempData = new StringsTemplate();
                tempData.key = "@1023";
                tempData.text = "收集";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1024";
                tempData.text = "点击跳过";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1025";
                // @1025 and @1027 hold paths rather than sentences. Their suffix is upper case in
                // one and lower case in the other, so each path has to be written out in full.
                tempData.text = "Challenge/Progress01_CN";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1026";
                tempData.text = "通过本章节所有关卡后，可领取礼物。";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1027";
                tempData.text = "Challenge/lastLevel03_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1028";
                // @1028 to @1034 are progress messages whose counts and rewards are written into
                // the text itself. Nothing here fills in a number, so a new count needs a new key
                // in both branches.
                tempData.text = "再通过3张图就能获得1星！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1029";
                tempData.text = "再通过2张图就能获得1星！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1030";
                tempData.text = "再通过1张图就能获得1星！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1031";
                tempData.text = "再通过1张图就能获得2星！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1032";
                tempData.text = "再通过1张图就能获得3星！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1033";
                tempData.text = "再通过2张图就能获得皇冠！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1034";
                tempData.text = "再通过1张图就能获得皇冠！";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1035";
                tempData.text = "网络链接失败，请检查后重试。";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1036";
                tempData.text = "当前使用";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1037";
                tempData.text = "选择";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1038";
                tempData.text = "解锁";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1039";
                // @1039 and @1040 hold sentence fragments rather than full sentences, and each is
                // looked up separately.
                tempData.text = "花费";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1040";
                tempData.text = "可解锁。";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1041";
                tempData.text = "Shop/worlds_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1042";
                // The amount is fixed text; nothing in this class derives it from a value.
                tempData.text = "+5000\n金币";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1043";
                tempData.text = "稀有\n皮肤";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1044";
                tempData.text = "去除\n广告";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1045";
                tempData.text = "Shop/big_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1046";
                tempData.text = "限时提供";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1047";
                tempData.text = "Shop/dis_cn";
                msData.Add(tempData.key, tempData);

                //LUCKYWheel
                tempData = new StringsTemplate();
                tempData.key = "@1048";
                tempData.text = "好玩";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1049";
                tempData.text = "无聊";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1050";
                tempData.text = "转盘";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1051";
                tempData.text = "通关奖励：";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1052";
                tempData.text = "幸运大转盘";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1053";
                // Third key holding this same text in the Chinese set; see @1007.
                tempData.text = "提示";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1054";
                tempData.text = "再转一次";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1055";
                tempData.text = "下一关";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1056";
                tempData.text = "皮肤";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1057";
                tempData.text = "当前金币数量不足！";
                msData.Add(tempData.key, tempData);

                //Lives
                tempData = new StringsTemplate();
                tempData.key = "@1058";
                tempData.text = "Lives/tips_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1059";
                // The Chinese text breaks the sentence with \n, while the English @1059 has no
                // break, so line layout differs by language.
                tempData.text = "中途退出关卡将扣除一点\n生命，确定退出吗？";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1060";
                tempData.text = "继续游戏";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1061";
                tempData.text = "退出关卡";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1062";
                tempData.text = "Lives/lives_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1063";
                tempData.text = "获得更多能量";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1064";
                // Another path with the language suffix. Its English counterpart is "Shop/nads"
                // under this same key.
                tempData.text = "Shop/nads_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1065";
                tempData.text = "去除广告";
                msData.Add(tempData.key, tempData);

                //Shop
                tempData = new StringsTemplate();
                tempData.key = "@1066";
                tempData.text = "Shop/store_noads_cn";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1067";
                // @1067 to @1071 hold prices as fixed text, with the currency symbol and amounts
                // chosen per branch. Nothing in this class computes or converts them, so each
                // branch has to be edited by hand.
                tempData.text = "￥ 25.00";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1068";
                tempData.text = "￥ 30.00";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1069";
                tempData.text = "￥ 6.00";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1070";
                tempData.text = "￥ 68.00";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1071";
                tempData.text = "￥ 128.00";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1072";
                tempData.text = "当前能量值已满。";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1073";
                // The cap of 25 appears only inside this text; nothing in this class enforces it.
                tempData.text = "提示：能量值储备最大不超过25。";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1074";
                tempData.text = "下一关";
                msData.Add(tempData.key, tempData);

                //章节完成后分享
                tempData = new StringsTemplate();
                tempData.key = "@1075";
                tempData.text = "敬请期待";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1076";
                // The # is an ordinary character, not a format marker. Neither Tem nor Lis
                // substitutes any placeholder.
                tempData.text = "我正在玩 #完美切割! 一起来玩吧!";
                msData.Add(tempData.key, tempData);

                //StoryMode
                tempData = new StringsTemplate();
                tempData.key = "@1077";
                tempData.text = "观看视频解锁接下来的故事";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1078";
                tempData.text = "观看";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1079";
                tempData.text = "继续";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1080";
                tempData.text = "故事模式";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1081";
                tempData.text = "故事模式已开启";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1082";
                tempData.text = "可以从主菜单进入";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1083";
                tempData.text = "立即进入";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1084";
                tempData.text = "完成了故事";
                msData.Add(tempData.key, tempData);

                //设置
                tempData = new StringsTemplate();
                tempData.key = "@1085";
                tempData.text = "音乐";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1086";
                tempData.text = "音效";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1087";
                tempData.text = "震动";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1088";
                tempData.text = "分享";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1089";
                tempData.text = "排行榜";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1090";
                tempData.text = "恢复购买";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1091";
                tempData.text = "隐私协议";
                msData.Add(tempData.key, tempData);

                //首页
                tempData = new StringsTemplate();
                tempData.key = "@1092";
                tempData.text = "开始";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1093";
                // Same text as @1080 but under its own key, so editing one leaves the other
                // unchanged.
                tempData.text = "故事模式";
                msData.Add(tempData.key, tempData);

                //弹出的奖励
                tempData = new StringsTemplate();
                tempData.key = "@1094";
                tempData.text = "获得";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1095";
                tempData.text = "不用了";
                msData.Add(tempData.key, tempData);

                //关卡预览
                tempData = new StringsTemplate();
                tempData.key = "@1096";
                // Suffixes vary between entries (compare @1096, @1097 and @1099), so a Chinese
                // path cannot be built from the English one by appending a fixed suffix. Each one
                // is listed in full.
                tempData.text = "LevelSelect/txt_gongxich";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1097";
                tempData.text = "LevelSelect/coming_cs";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1098";
                tempData.text = "完成第一章后开启";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1099";
                // This variant is marked by a trailing digit rather than a suffix word. @1100 and
                // @1101 follow the same pattern.
                tempData.text = "Login/btn_ads2";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1100";
                tempData.text = "Login/shezhi_kai2";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1101";
                tempData.text = "Login/shezhi_guan2";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1102";
                tempData.text = "稍后";
                // Last key of the Chinese set. Any key added here must also be added in the else
                // branch, or Tem returns null for it under every other language.
                msData.Add(tempData.key, tempData);
            }
            else
            {
                //Login
                tempData = new StringsTemplate();
                // Mirrors the Chinese set key for key. Every language other than "chinese" ends up
                // here, so this is the fallback set.
                tempData.key = "@1001";
                // Same path as the Chinese @1001 but without the suffix, which is the usual
                // pattern for path entries in this branch.
                tempData.text = "Login/logo";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1002";
                tempData.text = "LEVEL";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1003";
                // Differs from @1002 in case and by the trailing space, so the two keys cannot be
                // swapped for each other.
                tempData.text = "Level ";
                msData.Add(tempData.key, tempData);

                //Game
                tempData = new StringsTemplate();
                tempData.key = "@1004";
                tempData.text = "Cuts Left:";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1005";
                tempData.text = "Pieces:";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1006";
                // The \n stores a line break, splitting this label over two lines.
                tempData.text = "FREE\nHINT";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1007";
                tempData.text = "HINT";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1008";
                tempData.text = "GamePlay/fail";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1009";
                tempData.text = "GamePlay/pass";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1010";
                tempData.text = "GamePlay/perfect";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1011";
                tempData.text = "The areas are much different.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1012";
                tempData.text = "Too many pieces!";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1013";
                tempData.text = "Need More pieces!";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1014";
                tempData.text = "Want to collect all\nthe stars and crowns？";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1015";
                // Two \n escapes split this text over three lines.
                tempData.text = "Ads are not ready yet.\nPlease try again in\na few seconds.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1016";
                tempData.text = "Complete previous level to unlock.";
                msData.Add(tempData.key, tempData);

                //公共
                tempData = new StringsTemplate();
                tempData.key = "@1017";
                tempData.text = "OK";
                msData.Add(tempData.key, tempData);

                //Store
                tempData = new StringsTemplate();
                tempData.key = "@1018";
                tempData.text = "Login/Store_noads";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1019";
                tempData.text = "Login/Store_restore";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1020";
                // The space before \n is kept in the stored text.
                tempData.text = "Congrats! \nYou’ve unlocked a new level set.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1021";
                tempData.text = "Tips";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1022";
                tempData.text = "Tutorial/p";
                msData.Add(tempData.key, tempData);

                //Item
                tempData = new StringsTemplate();
                tempData.key = "@1023";
                tempData.text = "Collect";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1024";
                tempData.text = "TOUCH TO SKIP";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1025";
                tempData.text = "Challenge/Progress01";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1026";
                tempData.text = "Claim this gift after completing all the levels of this stage.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1027";
                tempData.text = "Challenge/lastLevel03";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1028";
                // Counts are written as words in this branch but as digits in the Chinese set, so
                // the two sets cannot be produced from one shared template with a number.
                tempData.text = "Complete three more picture for 1 star.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1029";
                tempData.text = "Complete two more pictures for 1 star.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1030";
                tempData.text = "Complete one more pictures for 1 star.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1031";
                tempData.text = "Complete one more picture for 2 stars.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1032";
                tempData.text = "Complete one more picture for 3 stars.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1033";
                tempData.text = "Complete two more pictures for the crown.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1034";
                tempData.text = "Complete one more picture for the crown.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1035";
                tempData.text = "Internet connection lost, please check it out and try again.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1036";
                tempData.text = "In Use";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1037";
                tempData.text = "Select";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1038";
                tempData.text = "Unlock";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1039";
                tempData.text = "Spend";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1040";
                // Fragment paired with @1039. It carries the sentence's period, so the full
                // sentence only appears when the two are shown together.
                tempData.text = "to unlock.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1041";
                tempData.text = "Shop/worlds";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1042";
                tempData.text = "+5000\nCoins";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1043";
                tempData.text = "Rare\nSkin";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1044";
                tempData.text = "Remove\nAds";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1045";
                tempData.text = "Shop/big";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1046";
                tempData.text = "Time-limited";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1047";
                tempData.text = "Shop/dis";
                msData.Add(tempData.key, tempData);

                //LUCKYWheel
                tempData = new StringsTemplate();
                tempData.key = "@1048";
                tempData.text = "Fun";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1049";
                tempData.text = "Boring";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1050";
                tempData.text = "Spin";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1051";
                tempData.text = "Coins Awards:";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1052";
                tempData.text = "LUCKY WHEEL";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1053";
                // @1007, @1021 and @1053 carry three different words here, unlike the Chinese set,
                // where all three hold the same text.
                tempData.text = "Hints";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1054";
                tempData.text = "Spin Again";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1055";
                tempData.text = "Next Level";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1056";
                tempData.text = "Skin";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1057";
                tempData.text = "You don't have enough coins for now!";
                msData.Add(tempData.key, tempData);

                //Lives
                tempData = new StringsTemplate();
                tempData.key = "@1058";
                tempData.text = "Lives/tips";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1059";
                // One line with no \n, unlike the Chinese version of @1059.
                tempData.text = "One life will be deducted by exiting the level now, Would you like to continue it?";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1060";
                tempData.text = "Continue";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1061";
                tempData.text = "Exit";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1062";
                tempData.text = "Lives/lives";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1063";
                tempData.text = "Get energy";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1064";
                tempData.text = "Shop/nads";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1065";
                tempData.text = "Remove Ads";
                msData.Add(tempData.key, tempData);

                //Shop
                tempData = new StringsTemplate();
                tempData.key = "@1066";
                tempData.text = "Shop/store_noads";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1067";
                // The English prices come in a different order of size than their keys: @1069 is
                // the smallest and @1071 the largest.
                tempData.text = "$ 3.99";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1068";
                tempData.text = "$ 4.99";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1069";
                tempData.text = "$ 0.99";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1070";
                tempData.text = "$ 9.99";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1071";
                tempData.text = "$ 19.99";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1072";
                tempData.text = "Maximum Energies.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1073";
                // The 25 here is text only and must match the Chinese @1073 by hand.
                tempData.text = "Tip: You can have 25 total energy";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1074";
                // Here @1074 and @1055 hold different text ("NEXT" and "Next Level"), though the
                // two are separate keys in both sets.
                tempData.text = "NEXT";
                msData.Add(tempData.key, tempData);

                //章节完成后分享
                tempData = new StringsTemplate();
                tempData.key = "@1075";
                tempData.text = "Coming Soon.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1076";
                // Different wording from the Chinese @1076. The hashtag is plain text in both.
                tempData.text = "I am playing #CutIt! Let's play together!";
                msData.Add(tempData.key, tempData);

                //StoryMode
                tempData = new StringsTemplate();
                tempData.key = "@1077";
                tempData.text = "Unlock the after story by watching a video.";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1078";
                tempData.text = "WATCH";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1079";
                tempData.text = "CONTINUE";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1080";
                tempData.text = "STORY MODE";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1081";
                tempData.text = "STORY MODE UNLOCKED";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1082";
                tempData.text = "Enter from the main menu";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1083";
                tempData.text = "PLAY NOW";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1084";
                tempData.text = "Story completed";
                msData.Add(tempData.key, tempData);

                //设置
                tempData = new StringsTemplate();
                tempData.key = "@1085";
                tempData.text = "MUSIC";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1086";
                tempData.text = "SOUND";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1087";
                tempData.text = "VIBRATION";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1088";
                tempData.text = "SHARE";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1089";
                tempData.text = "RANKING";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1090";
                tempData.text = "RESTORE";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1091";
                tempData.text = "PRIVACY";
                msData.Add(tempData.key, tempData);

                //首页
                tempData = new StringsTemplate();
                tempData.key = "@1092";
                tempData.text = "START";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1093";
                // Same text as @1080, as in the Chinese set, under a separate key.
                tempData.text = "STORY MODE";
                msData.Add(tempData.key, tempData);

                //弹出的奖励
                tempData = new StringsTemplate();
                tempData.key = "@1094";
                tempData.text = "COLLECT";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1095";
                tempData.text = "NO THANKS";
                msData.Add(tempData.key, tempData);

                //关卡预览
                tempData = new StringsTemplate();
                tempData.key = "@1096";
                // Path without the suffix that its Chinese counterpart carries. @1097 below
                // follows the same pattern.
                tempData.text = "LevelSelect/txt_gongxi";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1097";
                tempData.text = "LevelSelect/coming";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1098";
                tempData.text = "Complete Stage 1 to unlock";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1099";
                // Plain path; the Chinese version adds a trailing digit.
                tempData.text = "Login/btn_ads";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1100";
                tempData.text = "Login/shezhi_kai";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1101";
                tempData.text = "Login/shezhi_guan";
                msData.Add(tempData.key, tempData);

                tempData = new StringsTemplate();
                tempData.key = "@1102";
                // Last key of the English set; both branches end at @1102.
                tempData.text = "LATER";
                msData.Add(tempData.key, tempData);
            }
        }

        // Returns the live dictionary itself, so a caller that adds or removes entries changes
        // what Tem and Lis see from then on.
        return msData;
    }

    public static StringsTemplate Tem(params object[] keys)
    {
        // Fills the table on first use, so Tem works without any earlier setup call.
        Dic();
        // keys[0] is read unconditionally, so calling Tem with no arguments throws
        // IndexOutOfRangeException, and a null first element throws on ToString.
        var keyStr = new StringBuilder(keys[0].ToString());
        // With one argument the loop is skipped and the key is just that argument's text, with no
        // colon added. Lis, by contrast, always appends one.
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Colons go only between segments, so the result matches the stored key form
                // rather than Lis's trailing-colon form.
                keyStr.Append(":").Append(keys[i].ToString());
            }
        }

        StringsTemplate strData;
        // TryGetValue avoids the KeyNotFoundException that the indexer would throw for a missing
        // key.
        if (msData.TryGetValue(keyStr.ToString(), out strData))
        {
            return strData;
        }

        // A missing key returns null, so callers must check before reading text. Tem never falls
        // back to the other language's set, which is never loaded.
        return null;
    }
}
