/*
 * Free-fly camera: mouse axes add up into yaw and pitch that rebuild the local rotation each
 * frame. Axis input and Q/E move the transform along its own forward, right and up vectors, scaled
 * by Shift and Space.
 */
using UnityEngine;

public class Camera_WASD_movement : MonoBehaviour
{
    public int MovementSpeed = 50;
    public int ShiftKeyBoost = 3;
    public int SpaceKeySlowdown = 3;
    public int MouseSensitivity = 100;
    float MouseSensitivityNormalized;
    float MovementSpeedNormalized;
    float RotationHorizontal;
    /// <summary>
    /// Starts at 0 rather than being read from the transform, so any initial pitch is replaced on
    /// the first frame.
    /// </summary>
    float RotationVertical;
    void Start()
    {
        RotationHorizontal = transform.eulerAngles.y;
    }

    void Update()
    {
        // Dividing and then multiplying by deltaTime cancels out, leaving sensitivity over 100: a
        // sensitivity of 100 gives 1 degree per unit of mouse axis.
        MouseSensitivityNormalized = ( MouseSensitivity / Time.deltaTime /100 )*Time.deltaTime;

        RotationHorizontal += ( Input.GetAxis ( "Mouse X" ) * MouseSensitivityNormalized );
        RotationVertical += ( Input.GetAxis ( "Mouse Y" ) * MouseSensitivityNormalized );
        // Stopping short of ±90 keeps the pitch from passing straight up or down and flipping the
        // view.
        RotationVertical = Mathf.Clamp ( RotationVertical , -89 , 89 );


        transform.localRotation = Quaternion.AngleAxis ( RotationHorizontal , Vector3.up );
        transform.localRotation *= Quaternion.AngleAxis ( RotationVertical , Vector3.left );

        // Units per frame: with a speed of 50 and a 0.02 s frame, 50 × 0.02 / 10 = 0.1.
        MovementSpeedNormalized = MovementSpeed * Time.deltaTime / 10;

        //normal movement with boost and elevation shift
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            // This Shift/normal block and the Space block below both run every frame, so their
            // moves add: with no modifier held, forward input moves 2 × 0.1 = 0.2 per frame in the
            // example above.
            transform.position += transform.forward * (Input.GetAxis("Vertical")) * MovementSpeedNormalized * ShiftKeyBoost ;
            transform.position += transform.right * (Input.GetAxis("Horizontal")) * MovementSpeedNormalized * ShiftKeyBoost;
            if (Input.GetKey(KeyCode.Q))
            {
                // Q and E move along local up at a third of the planar speed.
                transform.position -= (transform.up * (MovementSpeedNormalized / 3)) * ShiftKeyBoost;
            }
            if (Input.GetKey(KeyCode.E))
            {
                transform.position += (transform.up * (MovementSpeedNormalized / 3)) * ShiftKeyBoost;
            }
        }
        else
        {
            transform.position += transform.forward * (Input.GetAxis("Vertical")) * MovementSpeedNormalized;
            transform.position += transform.right * (Input.GetAxis("Horizontal")) * MovementSpeedNormalized;

            if (Input.GetKey(KeyCode.Q))
            {
                transform.position -= (transform.up * MovementSpeedNormalized / 3);
            }
            if (Input.GetKey(KeyCode.E))
            {
                transform.position += (transform.up * MovementSpeedNormalized / 3);
            }
        }

        if (Input.GetKey(KeyCode.Space))
        {
            // Space adds a reduced step on top of the first block's: with only Space held and
            // SpaceKeySlowdown at 3, forward movement is 0.1 + 0.1 / 3 ≈ 0.133 per frame.
            transform.position += transform.forward * (Input.GetAxis("Vertical")) * (MovementSpeedNormalized / SpaceKeySlowdown);
            transform.position += transform.right * (Input.GetAxis("Horizontal")) * (MovementSpeedNormalized / SpaceKeySlowdown);
            if (Input.GetKey(KeyCode.Q))
            {
                transform.position -= (transform.up * (MovementSpeedNormalized / 3)) / SpaceKeySlowdown;
            }
            if (Input.GetKey(KeyCode.E))
            {
                transform.position += (transform.up * (MovementSpeedNormalized / 3)) / SpaceKeySlowdown;
            }
        }
        else
        {
            transform.position += transform.forward * (Input.GetAxis("Vertical")) * MovementSpeedNormalized;
            transform.position += transform.right * (Input.GetAxis("Horizontal")) * MovementSpeedNormalized;

            if (Input.GetKey(KeyCode.Q))
            {
                transform.position -= (transform.up * MovementSpeedNormalized /3);
            }
            if (Input.GetKey(KeyCode.E))
            {
                transform.position += transform.up * MovementSpeedNormalized /3 ;
            }
        }
    }
}
