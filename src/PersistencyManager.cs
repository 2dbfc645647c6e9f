/*
 * Looks up the QueueHttpController on the same object during Awake.
 */
using UnityEngine;

public class PersistencyManager : MonoBehaviour
{
    public QueueHttpController queueHttpController;

    void Awake()
    {
        queueHttpController = GetComponent<QueueHttpController>();
    }
}
