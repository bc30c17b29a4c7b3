/// <summary>
/// Holds the asset bundle names the program refers to, each as a compile-time string constant, so
/// callers use a named identifier instead of a typed path. Every value is a lowercase,
/// slash-separated relative path with no extension. Each identifier is "k" followed by the path's
/// words in PascalCase, with slashes and underscores dropped. Entries are ordered by ordinal
/// comparison of their values, so a new one belongs at its sorted place. Because these are const,
/// C# compiles their values into the calling code, so changing a value needs those callers rebuilt.
/// </summary>
public class AssetBundleConst
{
    /// <summary>
    /// Single-segment names with no slash. Under ordinal order, these four sort before every
    /// "game/..." path, while gameconfig, luascript and mapresource sort after those paths.
    /// </summary>
    public const string kAllconfig = "allconfig";
    public const string kBase = "base";
    public const string kCommon = "common";
    public const string kFonts = "fonts";
    /// <summary>
    /// Seven bundles under game/prefabs/assetcontainer. Each identifier appends the capitalised
    /// leaf to kGamePrefabsAssetcontainer, so "battleeffectcontainer" gives
    /// kGamePrefabsAssetcontainerBattleeffectcontainer. The identifier follows the value letter for
    /// letter, so editing one without the other breaks the pattern the rest of the class keeps.
    /// </summary>
    public const string kGamePrefabsAssetcontainerBattleeffectcontainer = "game/prefabs/assetcontainer/battleeffectcontainer";
    public const string kGamePrefabsAssetcontainerBattlemodlecontainer = "game/prefabs/assetcontainer/battlemodlecontainer";
    public const string kGamePrefabsAssetcontainerCardcontainer = "game/prefabs/assetcontainer/cardcontainer";
    public const string kGamePrefabsAssetcontainerExploreeffectcontainer = "game/prefabs/assetcontainer/exploreeffectcontainer";
    public const string kGamePrefabsAssetcontainerExploremapcontainer = "game/prefabs/assetcontainer/exploremapcontainer";
    public const string kGamePrefabsAssetcontainerGenerrscontainer = "game/prefabs/assetcontainer/generrscontainer";
    public const string kGamePrefabsAssetcontainerSpingaudiocontainer = "game/prefabs/assetcontainer/spingaudiocontainer";
    /// <summary>
    /// Two bundles under game/prefabs/battlescene. Digits stay in the identifier as written, so
    /// "battlescene3d" gives kGamePrefabsBattlesceneBattlescene3d.
    /// </summary>
    public const string kGamePrefabsBattlesceneBattlescene3d = "game/prefabs/battlescene/battlescene3d";
    public const string kGamePrefabsBattlesceneEffect = "game/prefabs/battlescene/effect";
    /// <summary>
    /// Thirty-two numbered card bundles from 101 to 138. The underscore before the number is
    /// dropped in the identifier, so "pokemoncard_101" becomes Pokemoncard101. The run skips 105,
    /// 115, 122, 126, 130 and 132, and no constant exists for those numbers. Code that builds a
    /// card name from a number therefore cannot count on every number in the range having an entry
    /// here.
    /// </summary>
    public const string kGamePrefabsCardAvtarPokemoncard101 = "game/prefabs/card/avtar/pokemoncard_101";
    public const string kGamePrefabsCardAvtarPokemoncard102 = "game/prefabs/card/avtar/pokemoncard_102";
    public const string kGamePrefabsCardAvtarPokemoncard103 = "game/prefabs/card/avtar/pokemoncard_103";
    public const string kGamePrefabsCardAvtarPokemoncard104 = "game/prefabs/card/avtar/pokemoncard_104";
    public const string kGamePrefabsCardAvtarPokemoncard106 = "game/prefabs/card/avtar/pokemoncard_106";
    public const string kGamePrefabsCardAvtarPokemoncard107 = "game/prefabs/card/avtar/pokemoncard_107";
    public const string kGamePrefabsCardAvtarPokemoncard108 = "game/prefabs/card/avtar/pokemoncard_108";
    public const string kGamePrefabsCardAvtarPokemoncard109 = "game/prefabs/card/avtar/pokemoncard_109";
    public const string kGamePrefabsCardAvtarPokemoncard110 = "game/prefabs/card/avtar/pokemoncard_110";
    public const string kGamePrefabsCardAvtarPokemoncard111 = "game/prefabs/card/avtar/pokemoncard_111";
    public const string kGamePrefabsCardAvtarPokemoncard112 = "game/prefabs/card/avtar/pokemoncard_112";
    public const string kGamePrefabsCardAvtarPokemoncard113 = "game/prefabs/card/avtar/pokemoncard_113";
    public const string kGamePrefabsCardAvtarPokemoncard114 = "game/prefabs/card/avtar/pokemoncard_114";
    public const string kGamePrefabsCardAvtarPokemoncard116 = "game/prefabs/card/avtar/pokemoncard_116";
    public const string kGamePrefabsCardAvtarPokemoncard117 = "game/prefabs/card/avtar/pokemoncard_117";
    public const string kGamePrefabsCardAvtarPokemoncard118 = "game/prefabs/card/avtar/pokemoncard_118";
    public const string kGamePrefabsCardAvtarPokemoncard119 = "game/prefabs/card/avtar/pokemoncard_119";
    public const string kGamePrefabsCardAvtarPokemoncard120 = "game/prefabs/card/avtar/pokemoncard_120";
    public const string kGamePrefabsCardAvtarPokemoncard121 = "game/prefabs/card/avtar/pokemoncard_121";
    public const string kGamePrefabsCardAvtarPokemoncard123 = "game/prefabs/card/avtar/pokemoncard_123";
    public const string kGamePrefabsCardAvtarPokemoncard124 = "game/prefabs/card/avtar/pokemoncard_124";
    public const string kGamePrefabsCardAvtarPokemoncard125 = "game/prefabs/card/avtar/pokemoncard_125";
    public const string kGamePrefabsCardAvtarPokemoncard127 = "game/prefabs/card/avtar/pokemoncard_127";
    public const string kGamePrefabsCardAvtarPokemoncard128 = "game/prefabs/card/avtar/pokemoncard_128";
    public const string kGamePrefabsCardAvtarPokemoncard129 = "game/prefabs/card/avtar/pokemoncard_129";
    public const string kGamePrefabsCardAvtarPokemoncard131 = "game/prefabs/card/avtar/pokemoncard_131";
    public const string kGamePrefabsCardAvtarPokemoncard133 = "game/prefabs/card/avtar/pokemoncard_133";
    public const string kGamePrefabsCardAvtarPokemoncard134 = "game/prefabs/card/avtar/pokemoncard_134";
    public const string kGamePrefabsCardAvtarPokemoncard135 = "game/prefabs/card/avtar/pokemoncard_135";
    public const string kGamePrefabsCardAvtarPokemoncard136 = "game/prefabs/card/avtar/pokemoncard_136";
    public const string kGamePrefabsCardAvtarPokemoncard137 = "game/prefabs/card/avtar/pokemoncard_137";
    public const string kGamePrefabsCardAvtarPokemoncard138 = "game/prefabs/card/avtar/pokemoncard_138";
    /// <summary>
    /// Its leaf "effect" is the same as the one under battlescene. Only the middle segment tells
    /// kGamePrefabsExploreEffect apart from kGamePrefabsBattlesceneEffect.
    /// </summary>
    public const string kGamePrefabsExploreEffect = "game/prefabs/explore/effect";
    /// <summary>
    /// Eighty-eight bundles under game/prefabs/model, one per leaf name, in alphabetical order of
    /// that leaf. Each identifier is kGamePrefabsModel plus the leaf with only its first letter
    /// capitalised, so "badadie" becomes kGamePrefabsModelBadadie. Letters after the first stay
    /// lowercase, so a multi-word leaf is not split into capitalised words.
    /// </summary>
    public const string kGamePrefabsModelBadadie = "game/prefabs/model/badadie";
    public const string kGamePrefabsModelBaolilong = "game/prefabs/model/baolilong";
    public const string kGamePrefabsModelBibiniao = "game/prefabs/model/bibiniao";
    public const string kGamePrefabsModelBobo = "game/prefabs/model/bobo";
    public const string kGamePrefabsModelChaomeng = "game/prefabs/model/chaomeng";
    public const string kGamePrefabsModelChaoyinfu = "game/prefabs/model/chaoyinfu";
    public const string kGamePrefabsModelChazifu = "game/prefabs/model/chazifu";
    public const string kGamePrefabsModelDabiniao = "game/prefabs/model/dabiniao";
    public const string kGamePrefabsModelDashihua = "game/prefabs/model/dashihua";
    public const string kGamePrefabsModelDazhenfeng = "game/prefabs/model/dazhenfeng";
    public const string kGamePrefabsModelDazuifu = "game/prefabs/model/dazuifu";
    public const string kGamePrefabsModelDazuique = "game/prefabs/model/dazuique";
    public const string kGamePrefabsModelDianjiguai = "game/prefabs/model/dianjiguai";
    public const string kGamePrefabsModelDianjimoshou = "game/prefabs/model/dianjimoshou";
    public const string kGamePrefabsModelDianjishou = "game/prefabs/model/dianjishou";
    public const string kGamePrefabsModelDiemodel = "game/prefabs/model/diemodel";
    public const string kGamePrefabsModelDishu = "game/prefabs/model/dishu";
    public const string kGamePrefabsModelDujiaochong = "game/prefabs/model/dujiaochong";
    public const string kGamePrefabsModelDujiaoxiniu = "game/prefabs/model/dujiaoxiniu";
    public const string kGamePrefabsModelFeitiantanglang = "game/prefabs/model/feitiantanglang";
    public const string kGamePrefabsModelFengsugou = "game/prefabs/model/fengsugou";
    public const string kGamePrefabsModelGedaya = "game/prefabs/model/gedaya";
    public const string kGamePrefabsModelGenggui = "game/prefabs/model/genggui";
    public const string kGamePrefabsModelGuaili = "game/prefabs/model/guaili";
    public const string kGamePrefabsModelGuisi = "game/prefabs/model/guisi";
    public const string kGamePrefabsModelGuisitong = "game/prefabs/model/guisitong";
    public const string kGamePrefabsModelHakelong = "game/prefabs/model/hakelong";
    public const string kGamePrefabsModelHaoli = "game/prefabs/model/haoli";
    public const string kGamePrefabsModelHudi = "game/prefabs/model/hudi";
    public const string kGamePrefabsModelHuokonglong = "game/prefabs/model/huokonglong";
    public const string kGamePrefabsModelHuoyanniao = "game/prefabs/model/huoyanniao";
    public const string kGamePrefabsModelJiaojinyu = "game/prefabs/model/jiaojinyu";
    public const string kGamePrefabsModelJidongniao = "game/prefabs/model/jidongniao";
    public const string kGamePrefabsModelJienegui = "game/prefabs/model/jienegui";
    public const string kGamePrefabsModelJinyuwang = "game/prefabs/model/jinyuwang";
    public const string kGamePrefabsModelJiuwei = "game/prefabs/model/jiuwei";
    public const string kGamePrefabsModelKadigou = "game/prefabs/model/kadigou";
    public const string kGamePrefabsModelKaixi = "game/prefabs/model/kaixi";
    public const string kGamePrefabsModelKamigui = "game/prefabs/model/kamigui";
    public const string kGamePrefabsModelKedaya = "game/prefabs/model/kedaya";
    public const string kGamePrefabsModelKoudaihua = "game/prefabs/model/koudaihua";
    public const string kGamePrefabsModelKuailong = "game/prefabs/model/kuailong";
    public const string kGamePrefabsModelLabaya = "game/prefabs/model/labaya";
    public const string kGamePrefabsModelLada = "game/prefabs/model/lada";
    public const string kGamePrefabsModelLeiqiu = "game/prefabs/model/leiqiu";
    public const string kGamePrefabsModelLieque = "game/prefabs/model/lieque";
    public const string kGamePrefabsModelLieyanma = "game/prefabs/model/lieyanma";
    public const string kGamePrefabsModelLiuwei = "game/prefabs/model/liuwei";
    public const string kGamePrefabsModelLiyuwang = "game/prefabs/model/liyuwang";
    public const string kGamePrefabsModelLonglongshi = "game/prefabs/model/longlongshi";
    public const string kGamePrefabsModelLonglongyan = "game/prefabs/model/longlongyan";
    public const string kGamePrefabsModelLvmaochong = "game/prefabs/model/lvmaochong";
    public const string kGamePrefabsModelMenghuan = "game/prefabs/model/menghuan";
    public const string kGamePrefabsModelMiaolaoda = "game/prefabs/model/miaolaoda";
    public const string kGamePrefabsModelMiaomiaoguai = "game/prefabs/model/miaomiaoguai";
    public const string kGamePrefabsModelMiaowacao = "game/prefabs/model/miaowacao";
    public const string kGamePrefabsModelMiaowahua = "game/prefabs/model/miaowahua";
    public const string kGamePrefabsModelMiaowazhongzi = "game/prefabs/model/miaowazhongzi";
    public const string kGamePrefabsModelMinilong = "game/prefabs/model/minilong";
    public const string kGamePrefabsModelNiduohou = "game/prefabs/model/niduohou";
    public const string kGamePrefabsModelNiduolan = "game/prefabs/model/niduolan";
    public const string kGamePrefabsModelNiduona = "game/prefabs/model/niduona";
    public const string kGamePrefabsModelPailasi = "game/prefabs/model/pailasi";
    public const string kGamePrefabsModelPailasite = "game/prefabs/model/pailasite";
    public const string kGamePrefabsModelPangding = "game/prefabs/model/pangding";
    public const string kGamePrefabsModelPangkeding = "game/prefabs/model/pangkeding";
    public const string kGamePrefabsModelPenghuolong = "game/prefabs/model/penghuolong";
    public const string kGamePrefabsModelPibaobao = "game/prefabs/model/pibaobao";
    public const string kGamePrefabsModelPikaqiu = "game/prefabs/model/pikaqiu";
    public const string kGamePrefabsModelPikexi = "game/prefabs/model/pikexi";
    public const string kGamePrefabsModelPilidianqiu = "game/prefabs/model/pilidianqiu";
    public const string kGamePrefabsModelPipi = "game/prefabs/model/pipi";
    public const string kGamePrefabsModelSandishu = "game/prefabs/model/sandishu";
    public const string kGamePrefabsModelShandianniao = "game/prefabs/model/shandianniao";
    public const string kGamePrefabsModelShuangdanwasi = "game/prefabs/model/shuangdanwasi";
    public const string kGamePrefabsModelShuijiangui = "game/prefabs/model/shuijiangui";
    public const string kGamePrefabsModelTiejiayong = "game/prefabs/model/tiejiayong";
    public const string kGamePrefabsModelTiekeyong = "game/prefabs/model/tiekeyong";
    public const string kGamePrefabsModelWanli = "game/prefabs/model/wanli";
    public const string kGamePrefabsModelWanpileidan = "game/prefabs/model/wanpileidan";
    public const string kGamePrefabsModelWasidan = "game/prefabs/model/wasidan";
    public const string kGamePrefabsModelXiaohuolong = "game/prefabs/model/xiaohuolong";
    public const string kGamePrefabsModelXiaohuoma = "game/prefabs/model/xiaohuoma";
    public const string kGamePrefabsModelXiaolada = "game/prefabs/model/xiaolada";
    public const string kGamePrefabsModelXiaoquanshi = "game/prefabs/model/xiaoquanshi";
    public const string kGamePrefabsModelXiaozhi = "game/prefabs/model/xiaozhi";
    public const string kGamePrefabsModelYongjila = "game/prefabs/model/yongjila";
    public const string kGamePrefabsModelZuanjiaoxiniu = "game/prefabs/model/zuanjiaoxiniu";
    /// <summary>
    /// Five bundles under game/res. Unlike the card names, the part after the underscore in
    /// "eff_texture" is a word, so it is capitalised and joined on, giving
    /// kGameResTextureEffTexture.
    /// </summary>
    public const string kGameResAnimation = "game/res/animation";
    public const string kGameResMusic = "game/res/music";
    public const string kGameResShader = "game/res/shader";
    public const string kGameResTextureEffTexture = "game/res/texture/eff_texture";
    public const string kGameResTextureMainscene = "game/res/texture/mainscene";
    /// <summary>
    /// A single-segment name listed after the game paths. Ordinal comparison puts '/' before 'c',
    /// so "game/res/..." sorts ahead of "gameconfig".
    /// </summary>
    public const string kGameconfig = "gameconfig";
    public const string kLuascript = "luascript";
    public const string kMapresource = "mapresource";
    /// <summary>
    /// Nine bundles under scene/. Underscored variants such as "battlescene_beach" sort right after
    /// "battlescene", because the shorter shared prefix comes first. Their suffix is capitalised in
    /// the identifier, giving kSceneBattlesceneBeach.
    /// </summary>
    public const string kSceneBattlescene = "scene/battlescene";
    /// <summary>
    /// Since slashes and underscores are both dropped, a path such as "scene/battlescene/beach"
    /// would map to this same identifier. A new path whose words join the same way needs a
    /// different identifier, or the class will not compile.
    /// </summary>
    public const string kSceneBattlesceneBeach = "scene/battlescene_beach";
    public const string kSceneBattlesceneCave = "scene/battlescene_cave";
    public const string kSceneLoadingscene = "scene/loadingscene";
    public const string kSceneLoginscenenew = "scene/loginscenenew";
    public const string kSceneMainscene = "scene/mainscene";
    public const string kSceneShellbattlescene = "scene/shellbattlescene";
    public const string kSceneShellscene = "scene/shellscene";
    /// <summary>
    /// The last value in ordinal order, so any new value that sorts after "scene/startscene" goes
    /// below it.
    /// </summary>
    public const string kSceneStartscene = "scene/startscene";

}
