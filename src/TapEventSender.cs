using UnityEngine;

/// <summary>
/// Marks a tap button of the item view; ItemViewCtrl shows and hides it by its game object.
/// </summary>
public class TapEventSender : MonoBehaviour
{
}
