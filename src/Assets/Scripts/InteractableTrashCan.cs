/*
 * Interactable relying wholly on base class behaviour, so both setup hooks stay empty.
 */
using UnityEngine;

public class InteractableTrashCan : AbstractInteractableObject
{
    public override void InitializeProperties()
    {
    }

    public override void AcquireComponents()
    {
    }
}
