using UnityEngine;

public class switch_Hurt_img : MonoBehaviour
{

    public GameObject pic1, pic2;

    public static int noOfPicDisplay = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Values other than 0 and 1 leave both pictures as they are.
        if (noOfPicDisplay == 0)
        {
            pic2.SetActive(false);
            pic1.SetActive(true);
        }
        else if (noOfPicDisplay == 1)
        {
            pic1.SetActive(false);
            pic2.SetActive(true);
        }
    }
}
