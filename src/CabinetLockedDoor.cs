/// <summary>
/// Runs a clickable door that, once the saved flag "ksksh1" is "1", opens with a stored key and
/// then loads another level. Update handles the click, reads and writes ctrl.ini through Data, and
/// sets the message type and the counters open, go and show. FixedUpdate turns those into a message
/// typed one character at a time and, after a delay, the level change, while OnGUI draws the text.
/// Main restores the opened state from ctrl.ini, so a door already unlocked needs no key again.
/// </summary>
[System.Serializable]
public class CabinetLockedDoor : UnityEngine.MonoBehaviour {
    public string keyid;
    public string nome_chiave;
    public UnityEngine.GUISkin guiskin;
    public UnityEngine.Vector3 location;
    public int RotationX;
    public int RotationY;
    public int RotationZ;
    public string level;
    public UnityEngine.GameObject loadscreen;
    /// <summary>
    /// open is 1 once the door may be passed, go is 1 once the level change has begun, and show
    /// counts the fixed steps left for the message.
    /// </summary>
    private int open;
    private int go;
    private int show;
    private int tipotesto;
    private float pp;
    private string testo;
    private string text;
    public SimpleDictionary Data;
    public CabinetLockedDoor() {
        keyid = string.Empty;
        nome_chiave = "Iron Key";
        level = string.Empty;
        testo = string.Empty;
        text = string.Empty;
        Data = new SimpleDictionary();
    }
    public virtual void Update() {
        if (UnityEngine.Input.GetMouseButtonDown(0)) {
            UnityEngine.RaycastHit hit;
            // Only a click whose ray hits this object's own collider within 1.8 units counts.
            if (UnityEngine.Physics.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, 1.8f) && hit.collider == gameObject.collider) {
                Data.Load("ctrl.ini");
                if (Data.Get("ksksh1") == "1") {
                    if (keyid == "nokey") {
                        open = 1;
                        tipotesto = 1;
                    }
                    // The keyid plus "ff" entry records that the key was already used here, so the
                    // global key count drops only the first time.
                    if (Data.Get(keyid) == "1" && open == 0) {
                        if (!(Data.Get(Boo.Lang.Runtime.RuntimeServices.op_Addition(keyid, "ff")) == "1")) {
                            @global.keys--;
                            if (!(keyid == "nokey")) {
                                Data.Set(Boo.Lang.Runtime.RuntimeServices.op_Addition(keyid, "ff"), "1");
                                tipotesto = 2;
                            }
                            Data.Save("ctrl.ini");
                        }
                        open = 1;
                    }
                    // The show <= 0 check stops repeated clicks from restarting the load while a
                    // message is still on screen; the current key count is saved under "nkspp"
                    // before leaving.
                    if (open == 1 && show <= 0) {
                        text = string.Empty;
                        pp = 0;
                        Data.Load("ctrl.ini");
                        Data.Set("nkspp", @global.keys.ToString());
                        Data.Save("ctrl.ini");
                        go = 1;
                        show = 180;
                        UnityEngine.Object.Instantiate(loadscreen, transform.position, transform.rotation);
                        audio.Play();
                    }
                    if (open == 0) {
                        tipotesto = 0;
                        show = 180;
                    }
                } else {
                    tipotesto = 3;
                    show = 150;
                }
            }
        }
    }
    public virtual void FixedUpdate() {
        if (tipotesto == 0) testo = "I need a key to open this door.";
        if (tipotesto == 1) testo = "Loading...";
        if (tipotesto == 2) testo = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Door open with: ", nome_chiave), ".\nLoading...");
        if (tipotesto == 3) testo = "There's a key on the cabinet...";
        // Each step adds one character until pp reaches testo.Length, then show counts down. With
        // nome_chiave "Iron Key" the type-2 text has 36 characters, so it is fully typed after 36
        // steps and show falls from 180 to 80 at step 136.
        if (show > 0 && !(pp < testo.Length)) show--;
        if (show <= 0) {
            text = string.Empty;
            pp = 0;
        }
        if (show > 0) {
            if (!(pp >= testo.Length)) text = Boo.Lang.Runtime.RuntimeServices.op_Addition(text, testo[(int)pp]);
            pp += 1;
        }
        // Once show is at or below 80 after opening, the player's next camera position and
        // rotation are set before the fade to level.
        if (show <= 80 && !(@global.vita <= 0) && go == 1) {
            object camSetter = UnityEngine.GameObject.FindWithTag("Player").GetComponent("CamSetLocation");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(camSetter, "CamNextLocation", location);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(camSetter, "CamNextRotation", UnityEngine.Quaternion.Euler(RotationX, RotationY, RotationZ));
            AutoFade.LoadLevel(level, 1f, 2f, UnityEngine.Color.black);
        }
    }
    public virtual void OnGUI() {
        if (show > 0 || go == 1) {
            UnityEngine.GUI.skin = guiskin;
            UnityEngine.GUI.Label(new UnityEngine.Rect(100, UnityEngine.Screen.height - 90, UnityEngine.Screen.width - 100, UnityEngine.Screen.height - 30), text);
        }
    }
    public virtual void Main() {
        Data.Load("ctrl.ini");
        if (Data.Get(Boo.Lang.Runtime.RuntimeServices.op_Addition(keyid, "ff")) == "1") {
            open = 1;
            tipotesto = 1;
        }
    }
}
