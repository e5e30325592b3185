/*
 * Pulses an Image's alpha, starting from the color the image has. The alpha rises by 10 per second
 * until the image's alpha reads above 60, then falls by 10 per second until it reads below 1, and
 * the cycle repeats.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhiteFlashScript : MonoBehaviour
{   
    Image wimage;
    public Color Value;
    public bool Flash;
    // Start is called before the first frame update
    void Start()
    {
        wimage = GetComponent<Image>();
        Value = wimage.color;
        Flash = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(Flash == true)
        {
            Value.a += 10f * Time.deltaTime;
            wimage.color = Value;
            if(wimage.color.a > 60)
            {
                Flash = false;
            }
        }
           
        if(Flash == false)
        {
            Value.a -= 10f * Time.deltaTime;
            wimage.color = Value;
            
            if(wimage.color.a < 1)
            {
                Flash = true;
            }
        }
    }
}
