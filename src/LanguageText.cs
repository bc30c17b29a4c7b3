using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 언어팩에 의해 값이 바뀌는 Text에 부착할 스크립트
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(Text))]
public class LanguageText : ImplMonoBehaviour
{
    /// <summary>
    /// Interface 구분자
    /// </summary>
    public string InterfaceTag;

    /// <summary>
    /// Text에 대응시키기 위한 Key
    /// </summary>
    public string TextKey;

    /// <summary>
    /// 언어 파라메터
    /// </summary>
    public Object[] TextParams;

    /// <summary>
    /// 캐시된 Text Component
    /// </summary>
    Text _cachedText { get; set; }

    /// <summary>
    /// Awake시 수행될 기본 처리
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // Cached before UpdateText runs below, which writes through it.
        _cachedText = GetComponent<Text>();

        // 언어 매니저에 LanguageText 클래스 등록
        LanguageManager.Instance.RegistLanguageText(this);

        // Text Component에 텍스트 반영
        UpdateText();
    }

    /// <summary>
    /// 파괴시 수행될 기본 처리
    /// </summary>
    protected override void OnDestroy()
    {
        LanguageManager.Instance.UnregistLanguageText(this);

        base.OnDestroy();
    }

    /// <summary>
    /// Text 갱신
    /// </summary>
    public void UpdateText()
    {
        // Without both a tag and a key the label keeps the text it already has.
        if (string.IsNullOrEmpty(InterfaceTag) == true || string.IsNullOrEmpty(TextKey) == true)
        {
            return;
        }

        string msg = string.Empty;
        // The "LanguageText" dictionary is tried first and "GameMsg" only when that gives nothing;
        // if both are empty the current text stays.
        if (TryGetText("LanguageText", ref msg) == false)
        {
            TryGetText("GameMsg", ref msg);
        }

        if (string.IsNullOrEmpty(msg) == false)
        {
            _cachedText.text = msg;
        }
    }

    private bool TryGetText(string dicName, ref string ret)
    {
        ret = LanguageManager.Instance.GetMessageData(dicName, InterfaceTag, TextKey);

        if (string.IsNullOrEmpty(ret) == false && TextParams != null && TextParams.Length > 0)
        {
            // Params fill the {0}, {1}… placeholders in order.
            ret = string.Format(ret, TextParams);
        }

        return string.IsNullOrEmpty(ret) == false;
    }
}
