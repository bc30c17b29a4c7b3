using System.Collections.Generic;
using Sproto;
using SprotoType;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

#if UNITY_EDITOR
using UnityEditor;
#endif


public class RemoteConsole : MonoBehaviour
{

    #region Public Members
    public GameObject ConsoleContainer;
    public Text ConsoleText;
    public InputField ConsoleInput;
    #endregion

    #region Private Members
    private bool _consoleDisplay;
    private List<string> _autoCompleteList;
    #endregion


    #region UnityCallback

    private void Start()
    {

        if (!Application.isEditor)
        {
            Destroy(gameObject);
        }
        else // current is editor
        {
            ConsoleText.text = string.Empty;
            ConsoleInput.text = string.Empty;
            ConsoleContainer.SetActive(false);
            _consoleDisplay = false;
        }
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.BackQuote))
        {
            this._consoleDisplay = !this._consoleDisplay;
            this.ConsoleContainer.SetActive(_consoleDisplay);
            UpdateAutoCompleteTable();
            ConsoleInput.text = string.Empty;
            ConsoleInput.ActivateInputField();
        }

        if (Input.GetKeyUp(KeyCode.Return) && ConsoleInput.interactable)
        {
            HandleMessageSend();
        }

        if (Input.GetKeyUp(KeyCode.Tab) && ConsoleInput.interactable)
        {
            HandleAutoComplete();
        }
    }

    #endregion

    #region Private Methods

    private void UpdateAutoCompleteTable()
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.remote_console_get_cmd_list>(null,
            delegate (SprotoTypeBase r)
            {
                var response = (r as SprotoType.c2s.remote_console_get_cmd_list.response);
                if (response.result)
                {
                    _autoCompleteList = response.cmd_list;
                }
            });
    }

    private void HandleAutoComplete()
    {
        if (this._autoCompleteList != null)
        {
            List<string> _predicted = new List<string>();
            string _inputStr = ConsoleInput.text;
            foreach (string item in _autoCompleteList)
            {
                Match _m = Regex.Match(item, "^" + Regex.Escape(_inputStr));
                if (_m != null && _m.Success)
                {
                    _predicted.Add(item);
                }
            }

            if (_predicted.Count == 1)
            {
                ConsoleInput.text = _predicted[0];
                ConsoleInput.MoveTextEnd(false);
            }
            else
            {
                int _count = 0;
                foreach (string item in _predicted)
                {
                    _count++;
                    ConsoleText.text += item + "\t";
                    if (_count % 5 == 0)
                    {
                        ConsoleText.text += "\n";
                    }
                }
            }
        }
    }

    private void HandleMessageSend()
    {
        string _inputStr = this.ConsoleInput.text + "\n";
        string pattern = "^([a-zA-Z1-90_]+)\\s+(.*)";
        Match m = Regex.Match(_inputStr, pattern);
        string _cmd = null;
        string _args = null;
        Debug.Log("input: "+ _inputStr + " match: " + m.Success);
        if (m != null && m.Success)
        {
            _cmd = m.Groups[1].Value.Trim();
            if (m.Groups.Count > 2)
            {
                _args = m.Groups[2].Value.Trim();
            }
        }

        ConsoleText.text += _inputStr;
        ConsoleInput.text = string.Empty;
        ConsoleInput.ActivateInputField();

        if (!string.IsNullOrEmpty(_cmd))
        {
            ConsoleInput.interactable = false;
            var request = new SprotoType.c2s.remote_console_process_cmd.request();
            request.cmd = _cmd;
            request.args = _args;

            NetworkManager.Instance.SendRpcMsg<Protocol.c2s.remote_console_process_cmd>(request,
                delegate (SprotoTypeBase r)
                {
                    var response = (r as SprotoType.c2s.remote_console_process_cmd.response);
                    if (response.result)
                    {
                        ConsoleText.text += response.data + "\n";
                    }
                    ConsoleInput.interactable = true;
                });
        }
    }
    #endregion
}
