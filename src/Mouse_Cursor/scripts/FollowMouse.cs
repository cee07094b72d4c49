/*
 * Turns this object each frame from accumulated mouse and stick input, keeping pitch within plus
 * or minus clampAngle. Stick axis names come from a GlobalControlScheme found by tag.
 */
using UnityEngine;

public class FollowMouse : MonoBehaviour {

    float rotY = 0.0f; // rotation around the up/y axis
    float rotX = 0.0f; // rotation around the right/x axis

    public float mouseSensitivity = 100.0f;

    public float clampAngle = 80.0f;
    string m_xBoxH;
    string m_xBoxV;
    /// <summary>
    /// Seeds the accumulated angles from the starting rotation so the first frame does not snap to
    /// zero.
    /// </summary>
    void Awake()
    {

        Cursor.visible = false;

        Vector3 rot = transform.localRotation.eulerAngles;
        rotY = rot.y;
        rotX = rot.x;
    }

    void Start()
    {

    }

    void Update()
    {
        // Retried every frame until both axis names have been fetched.
        if(m_xBoxH == null || m_xBoxV == null)
        {
            GlobalControlScheme controlscheme = GameObject.FindGameObjectWithTag("GlobalControlScheme").GetComponent<GlobalControlScheme>();

            if (controlscheme !=null)
            {
                m_xBoxH = controlscheme.GetInputName(ControlNames.MOVEH);
                m_xBoxV = controlscheme.GetInputName(ControlNames.MOVEV);
            }
        }


        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = -Input.GetAxis("Mouse Y");

        rotY += mouseX * mouseSensitivity * Time.deltaTime;
        rotX += mouseY * mouseSensitivity * Time.deltaTime;

        // With clampAngle 80, a pitch of 85 becomes 80.
        rotX = Mathf.Clamp(rotX, -clampAngle, clampAngle);

        Quaternion localRotation = Quaternion.Euler(rotX, rotY, 0.0f);
        transform.rotation = localRotation;

        float xboxH = Input.GetAxis(m_xBoxH);
        float xboxV = -Input.GetAxis(m_xBoxV);


        rotY += xboxH * mouseSensitivity * Time.deltaTime;
        rotX += xboxV * mouseSensitivity * Time.deltaTime;

        rotX = Mathf.Clamp(rotX, -clampAngle, clampAngle);

        // Reuses the quaternion built from mouse input alone, so stick changes reach the transform
        // on the next frame.
        transform.rotation = localRotation;
    }

}
