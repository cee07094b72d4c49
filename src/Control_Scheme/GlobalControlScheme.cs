using UnityEngine;

public class GlobalControlScheme : MonoBehaviour {

    //Set this value to choose whether to use mappings for XBOX or PS4 controller
    //(Generally this should be as a preference that player's have that can be balanced)
    public Controllers m_controlllerType;
	void Start ()
    {
		
	}

    void Update ()
    {
		
	}

    //Grabs the name of the control that will be used - set once and referenced as often as needed
    public string GetInputName(ControlNames controlName)
    {
        if(m_controlllerType == Controllers.PS4)
        {
            //Use PS4 control mappings
            return GetPS4ControlName(controlName);

        }
        else if(m_controlllerType == Controllers.XBOX)
        {
            //Use XBOX control mappings
            return GetXBoxControlName(controlName);
        }

        //No compatible control scheme found
        return string.Empty;
    }

    //Return control names for each possible command for PS4
    private string GetPS4ControlName(ControlNames controlName)
    {
        switch (controlName)
        {
            case ControlNames.CURSORH:
                return "RightHorizontal";
            case ControlNames.CURSORV:
                return "RightVertical";
            case ControlNames.MOVEH:
                return "Horizontal";
            case ControlNames.MOVEV:
                return "Vertical";
            case ControlNames.TELEKENISIS:
                return "R1";
            case ControlNames.USE:
                return "Fire1";
            case ControlNames.START:
                return "Share";
            default:
                return string.Empty;
        }
    }

    //Return control names for each possible command for XBOX
    private string GetXBoxControlName(ControlNames controlName)
    {
        switch (controlName)
        {
            case ControlNames.CURSORH:
                return "XboxRightStickH";
            case ControlNames.CURSORV:
                return "XboxRightStickV";
            case ControlNames.MOVEH:
                return "Horizontal";
            case ControlNames.MOVEV:
                return "Vertical";
            case ControlNames.TELEKENISIS:
                return "R1";
            case ControlNames.USE:
                return "A_button";
            case ControlNames.START:
                return "Start";
            default:
                return string.Empty;
        }
    }
}
