/*
 * Single shared scene loader. LoadSynSence starts an async load with activation held back, waits
 * until at least timeLoad seconds have passed, then lets the scene activate. It is not a
 * MonoBehaviour, so callers run the coroutine with their own StartCoroutine.
 */
using System.Collections;
using UnityEngine;

public class LoadSence
{
    private LoadSence()
    {

    }
    private static LoadSence loadSence = null;
    private static object Lock = new object();

    public static LoadSence GetInstance()
    {
        // The lock makes concurrent first calls create only one instance.
        lock (Lock)
        {
            if (loadSence == null)
            {
                loadSence = new LoadSence();
            }
            return loadSence;
        }
    }



    public IEnumerator LoadSynSence(string sence, float timeLoad)
    {
        AsyncOperation async = Application.LoadLevelAsync(sence);
        async.allowSceneActivation = false;
        float timeStart = Time.time;
        // Polling every 0.1 s means the actual wait rounds up. For 0.5 s it takes about five
        // checks. Time.time and WaitForSeconds both follow Time.timeScale, so a timeScale of 0
        // holds the load.
        while (Time.time - timeStart < timeLoad)
        {
            yield return new WaitForSeconds(0.1f);
        }
        async.allowSceneActivation = true;
    }
}
