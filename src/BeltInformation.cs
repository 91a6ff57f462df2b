using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// State of one belt item; values are ObscuredInt so they stay obscured in memory, and each starts
/// at zero.
/// </summary>
public class BeltInformation : MonoBehaviour
{
    public ObscuredInt ClickType = 0;
    public ObscuredInt OrginalPosID = 0;
    public ObscuredInt NowIndex = 0;
    public ObscuredInt ClickTime = 0;
    public ObscuredInt ImageID=0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
