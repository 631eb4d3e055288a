using Prime31;
using UnityEngine;
using PlayerPrefs = ObscuredPrefs;


#if UNITY_EDITOR
using UnityEditor;
#endif

using TsiU;

using FairyGUI;

namespace Prime31
{
	public class StoreKitAppReceipt
	{
		public int status;
		public string environment;
		public StoreKitReceipt receipt;
		
	}
	public class StoreKitReceiptInAppItem
	{
		public string quantity;
		public string product_id;
		public string transaction_id;
		public string original_transaction_id;
		public string purchase_date;
		public string purchase_date_ms;
		public string purchase_date_pst;
		public string original_purchase_date;
		public string original_purchase_date_ms;
		public string original_purchase_date_pst;
		public string is_trial_period;
	}
	public class StoreKitEventListener : MonoBehaviour
    {
    }
    public class StoreKitGUIManager : MonoBehaviourGUI
    {
    }
}
