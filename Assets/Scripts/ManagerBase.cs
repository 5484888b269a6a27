/*
 * Generic singleton base. Instance returns the cached T, or finds one in the scene, or else
 * creates a new GameObject with T added. Awake keeps that object across scene loads and then calls
 * OnAwake, and Start calls OnStart.
 */
using UnityEngine;
using UnityEngine.Events;

public abstract class ManagerBase<T> : MonoBehaviour where T : ManagerBase<T>
{
    static T instance;
    public static T Instance
    {

        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    var go = new GameObject();
                    instance = go.AddComponent<T>();
                }
            }

            return instance;
        }
    }
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        OnAwake();
    }

    private void Start()
    {
        OnStart();
    }

    public virtual void OnAwake()
    {


    }

    public virtual void OnStart()
    {

    }
}
