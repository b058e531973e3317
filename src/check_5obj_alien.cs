/*
 * Each frame, tests whether all five linked objects lie within this collider's bounds. When they
 * do, saves keyid in ctrl.ini and activates act. It also sets deact's underwater component
 * underwaterLevel to 0, then destroys the five objects and this one. Main does the same when the
 * key is already saved.
 */
using UnityEngine;

[System.Serializable]
public class check_5obj_alien : MonoBehaviour {
		[System.NonSerialized]
		public static int app_piatto=0;
		public string keyid="";
		public SimpleDictionary d=new SimpleDictionary();
		private int fatto=0;
		public GameObject FirstObject;
		public GameObject SecondObject;
		public GameObject ThirdObject;
		public GameObject FourthObject;
		public GameObject FifthObject;
		public GameObject act;
		public GameObject deact;

		public void Update() {
				// The nested ifs stop at the first object outside the box; bounds is axis-aligned,
				// so corners outside the collider's true shape still count as inside.
				if (this.collider.bounds.Contains(FirstObject.transform.position)) if (this.collider.bounds.Contains(SecondObject.transform.position)) if (this.collider.bounds.Contains(ThirdObject.transform.position)) if (this.collider.bounds.Contains(FourthObject.transform.position)) if (this.collider.bounds.Contains(FifthObject.transform.position)) {						d.Load("ctrl.ini");
						d.Set(keyid,"1");
						d.Save("ctrl.ini");
						onDestroy();
			}
		}
		
		public void onDestroy() {
				fatto=1;
				act.SetActive(true);
				// deact stays active; only its underwater component is changed.
				deact.GetComponent<underwater>().underwaterLevel=0;
				Destroy(FirstObject);
				Destroy(SecondObject);
				Destroy(ThirdObject);
				Destroy(FourthObject);
				Destroy(FifthObject);
			Destroy (gameObject);
		}
		
			public void Main () {
				d.Load("ctrl.ini");
				if (d.Get(keyid)=="1") onDestroy();
			}
		 
	}
