/*
 * Keeps one persistent object that runs a background thread, which repeatedly asks the Photon
 * load-balancing peer to send only acknowledgements while the shared isrunning flag is set.
 * StartThread and StopThread toggle that flag. Destroying the object sets the abort flag and
 * aborts the thread.
 */
using System.Threading;
using UnityEngine;
using System;

public class ThreadTest : MonoBehaviour {

    public static ThreadTest instance;
    
    #region Variables
    private Thread m_Thread;

    private bool isrunning = false;
    private bool isAbort = false;    
    #endregion 

    #region Main Function

    // Use this for initialization
    void Start ()
    {
        // A second copy, such as one loaded with a later scene, destroys itself before it can
        // claim instance or start another thread.
        if(instance != null) {
            DestroyImmediate(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        
        if(m_Thread == null)
            m_Thread = new Thread(Run);
        
        if (!m_Thread.IsAlive)
        {
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }
    }

    public void StartThread() {
        isrunning = true;
    }
    
    public void StopThread() {
        try {
            if (m_Thread.IsAlive) {
                isrunning = false;
            }
        }catch(Exception e) {
            Debug.Log(e);
        }
    }

    void OnDisable() {
       
    }
    void OnDestroy() {
        KillThread();
    }

    public void KillThread() {
        try {
        if (m_Thread.IsAlive)  {
            isAbort = true;
            m_Thread.Abort();
        }
        }catch{
        }
    }

    private void Run()
    {
        try
        {
            
            while (!isAbort)
            {
                if (isrunning && usePhoton.instance && usePhoton.instance.GameInstance != null && usePhoton.instance.GameInstance.loadBalancingPeer != null)
                {
                    usePhoton.instance.GameInstance.loadBalancingPeer.SendAcksOnly();
                }
            }
        }catch( ThreadAbortException exception) {
            // Aborting the thread in KillThread raises this exception inside the loop, and it is
            // logged here.
            Debug.LogError(exception);
        }

    }
    #endregion
    
}
