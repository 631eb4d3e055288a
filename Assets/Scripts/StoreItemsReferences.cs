/*
 * Exposes an array of store item showcases through a static instance that is set in Start and
 * cleared on destroy.
 */
using UnityEngine;

public class StoreItemsReferences : MonoBehaviour {

    public StoreItemShowCase[] itemShowCases;
    
    #region Singleton
    
    public static StoreItemsReferences instance = null;
    
    void Start(){
        instance = this;
    }
    
    void OnDestroy() {        
        instance = null;
    }
        
    #endregion

    void Update() {

    }    
}
