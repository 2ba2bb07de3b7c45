/*
 * Ok raises ShowControls, passing this dialogue's own GameObject.
 */
using UnityEngine;

public class ObjectiveDialogueHandler : MonoBehaviour
{
    public static event System.Action<GameObject> ShowControls;

    public void Ok()
    {
        ShowControls?.Invoke(gameObject);
    }
}
