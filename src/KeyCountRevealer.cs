/// <summary>
/// Activates a set of objects once at least three of four saved flags are "1", counted only while
/// the "kdchmm" flag is also "1". Main loads ctrl.ini and checks at once, and Update repeats the
/// same count about every 61 frames on the loaded Data without reloading it. fatto limits the
/// activation to a single time.
/// </summary>
[System.Serializable]
public class KeyCountRevealer : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject[] objs;
    public SimpleDictionary Data;
    /// <summary>
    /// rt counts frames between checks; cu is the running count, kept as an object and added
    /// through the Boo runtime.
    /// </summary>
    private int rt;
    private object cu;
    private int fatto;
    public KeyCountRevealer() => Data = new SimpleDictionary();
    public virtual void Update() {
        rt++;
        // rt rises each frame and is reset after passing 60, so the check runs on every 61st call.
        if (rt > 60) {
            if (fatto == 0) {
                cu = 0;
                if (Data.Get("pht1cr") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
                if (Data.Get("pht2ct") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
                if (Data.Get("pht3lb") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
                if (Data.Get("pht4br") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
                // Example: flags 1, 2 and 4 set give 3 and reveal the objects, but if "kdchmm" is
                // not "1" the count is forced to 0.
                if (!(Data.Get("kdchmm") == "1")) cu = 0;
                if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", cu, 3))) {
                    for (int i = 0; i < UnityScript.Lang.Extensions.get_length(objs); i++) objs[i].SetActive(true);
                    fatto = 1;
                }
            }
            rt = 0;
        }
    }
    public virtual void onDestroy() {
        fatto = 1;
        for (int i = 0; i < UnityScript.Lang.Extensions.get_length(objs); i++) objs[i].SetActive(true);
    }
    public virtual void Main() {
        Data.Load("ctrl.ini");
        cu = 0;
        if (Data.Get("pht1cr") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
        if (Data.Get("pht2ct") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
        if (Data.Get("pht3lb") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
        if (Data.Get("pht4br") == "1") cu = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", cu, 1);
        if (!(Data.Get("kdchmm") == "1")) cu = 0;
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", cu, 3))) onDestroy();
    }
}
