/*
 * Yes/No dialog. Init stores the content, a DialogHandler and the extra args. Each button passes
 * its result plus those args to the handler and then destroys the dialog. The button-text and
 * visibility setters return this so calls can be chained.
 */
using UnityEngine.UI;

public class DialogConfirmable : DialogBase
{
    public Button BtnYes;
    public Button BtnNo;
    /// <summary>
    /// 确定按钮文本，因为这类文本编写越来越多，因此进行了通用的抽取编写归档
    /// </summary>
    public Text TextBtnYes;
    /// <summary>
    /// 取消按钮文本，因为这类文本编写越来越多，因此进行了通用的抽取编写归档
    /// </summary>
    public Text TextBtnNo;

    private DialogHandler _curHandler;
    private object[] _curArgs;

    /// <summary>
    /// The handler may be null; the buttons then only destroy the dialog.
    /// </summary>
    public void Init(string content, DialogHandler handler, params object[] args)
    {
        base.Init(content);
        _curHandler = handler;
        _curArgs = args;
    }

    /// <summary>
    /// Listeners are only added, never removed (RemoveEvent is empty), and base.InitEvent is not
    /// called. Each further InitEvent call adds another pair of listeners.
    /// </summary>
    protected override void InitEvent()
    {
        BtnYes.onClick.AddListener(() =>
        {
            if (_curHandler != null)
            {
                _curHandler(DialogResult.Yes, _curArgs);
            }
            DestroySelf();
        });
        BtnNo.onClick.AddListener(() =>
        {
            if (_curHandler != null)
            {
                _curHandler(DialogResult.No, _curArgs);
            }
            DestroySelf();
        });
    }

    protected override void RemoveEvent()
    {
        
    }

    public DialogConfirmable SetConfirmBtnStr(string text)
    {
        TextBtnYes.text = text;
        return this;
    }

    public DialogConfirmable SetCancelBtnstr(string text)
    {
        TextBtnNo.text = text;
        return this;
    }

    public DialogConfirmable EnableConfirmBtn(bool value)
    {
        BtnYes.gameObject.SetActive(value);
        return this;
    }

    public DialogConfirmable EnableCancelBtn(bool value)
    {
        BtnNo.gameObject.SetActive(value);
        return this;
    }
}
