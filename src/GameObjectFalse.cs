/*
 * Deactivates FalsePanl whenever GameObjectFalseFnc is invoked.
 */
using UnityEngine;

public class GameObjectFalse : MonoBehaviour
{
    public GameObject FalsePanl;

    public void GameObjectFalseFnc()
    {
        FalsePanl.SetActive(false);
    }
}
