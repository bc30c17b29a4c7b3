using UnityEngine;

/// <summary>
/// One dot of a page indicator; the dot of the current page is activated.
/// </summary>
public class PagePoint : ImplMonoBehaviour
{
    public GameObject ActivatedGO;
    public GameObject DeactivatedGO;

    private bool _isActivated;

    public bool IsActivated
    {
        get { return _isActivated; }
        set
        {
            _isActivated = value;
            if (null != ActivatedGO)
            {
                ActivatedGO.SetActive(value);
            }
            if (null != DeactivatedGO)
            {
                DeactivatedGO.SetActive(!value);
            }
        }
    }
}
