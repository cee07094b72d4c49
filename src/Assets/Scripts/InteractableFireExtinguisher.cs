using UnityEngine;

public class InteractableFireExtinguisher : AbstractInteractableObject
{
	private bool m_hanging;
	
    public override void AcquireComponents()
    {

    }

    public override void InitializeProperties()
    {
		// It starts hanging so that it doesn't slam against the wall
		m_hanging = true;

		// Don't be effected by physics while hanging
		GetRigidbody().isKinematic = true;
    }

	private void Update()
    {
		if (m_hanging && IsHeld())
        {
			// Enable proper physics once the object is off the wall
			m_hanging = false;
			GetRigidbody().isKinematic = false;
        }
    }
}
