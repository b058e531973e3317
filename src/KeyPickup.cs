/// <summary>
/// Picks up a key when the main camera enters this object's collider bounds: it saves keyid as "1"
/// in ctrl.ini, shows newo and moves this object far out of view. Main applies the same result when
/// ctrl.ini already holds the key, and also destroys newo if destroyimmediately is set.
/// </summary>
[System.Serializable]
public class KeyPickup : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject newo;
    public string keyid;
    public SimpleDictionary Data;
    private int fatto;
    public bool destroyimmediately;
    public KeyPickup() {
        keyid = string.Empty;
        Data = new SimpleDictionary();
    }
    public virtual void Update() {
        if (fatto == 0) if (collider.bounds.Contains(UnityEngine.Camera.main.transform.position)) {
            Data.Load("ctrl.ini");
            Data.Set(keyid, "1");
            Data.Save("ctrl.ini");
            onDestroy();
        }
    }
    public virtual void onDestroy() {
        fatto = 1;
        @global.thingcrazy = 1;
        newo.SetActive(true);
        transform.position = new UnityEngine.Vector3(-100000f, -100000f, -100000f);
    }
    public virtual void Main() {
        Data.Load("ctrl.ini");
        if (Data.Get(keyid) == "1") {
            onDestroy();
            if (destroyimmediately) UnityEngine.Object.Destroy(newo);
        }
    }
}
