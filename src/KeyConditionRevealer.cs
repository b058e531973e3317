/// <summary>
/// Activates a set of objects when the saved flag getkeyid is "1" and ifnotkeyid is not; when both
/// are "1", Main hides hut instead.
/// </summary>
[System.Serializable]
public class KeyConditionRevealer : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject[] objs;
    public string getkeyid;
    public string ifnotkeyid;
    public UnityEngine.GameObject hut;
    public SimpleDictionary Data;
    private int fatto;
    public KeyConditionRevealer() {
        getkeyid = string.Empty;
        ifnotkeyid = string.Empty;
        Data = new SimpleDictionary();
    }
    public virtual void Update() {
        // Update only reads Data as Main loaded it, and fatto stops the activation from running
        // more than once.
        if (fatto == 0 && Data.Get(getkeyid) == "1" && !(Data.Get(ifnotkeyid) == "1")) {
            for (int i = 0; i < UnityScript.Lang.Extensions.get_length(objs); i++) objs[i].SetActive(true);
            fatto = 1;
        }
    }
    /// <summary>
    /// Marks the work done and activates every object in objs.
    /// </summary>
    public virtual void onDestroy() {
        fatto = 1;
        for (int i = 0; i < UnityScript.Lang.Extensions.get_length(objs); i++) objs[i].SetActive(true);
    }
    public virtual void Main() {
        Data.Load("ctrl.ini");
        if (Data.Get(getkeyid) == "1" && !(Data.Get(ifnotkeyid) == "1")) onDestroy();
        if (Data.Get(getkeyid) == "1" && Data.Get(ifnotkeyid) == "1") hut.SetActive(false);
    }
}
