using UnityEngine;

public class ObtainCornsButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region callback handle
    void OnClick()
    {
        IAPConnection.GetInstance().ReadProductInfo();
    }

    #endregion
}
