/*
 * Turns mouse movement into first-person look: horizontal movement yaws playerBody about the world
 * up axis, and vertical movement pitches this transform, both scaled by a static sensitivity and
 * the frame time.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseLook : MonoBehaviour
{
    public static float mouseSensitivity = 300f;

    public Transform playerBody;
    public Slider sensitivitySlider;

    float xRotation = 0f;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        MouseLooker();
    }

    public void MouseLooker(){
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        xRotation -= mouseY;
        // Clamping to ±90° stops the camera pitching past straight up or down.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        playerBody.Rotate(Vector3.up * mouseX);
    }
    public void ChangeMouseSensitivity(float newmouseSensitivity){
        // Static, so the new value applies to every MouseLook.
        mouseSensitivity = newmouseSensitivity;
        Debug.Log(newmouseSensitivity);
    }
}
