/*
 * Registers the panel as a static instance, finds its child named grid in Start, and clears every
 * row from that grid on request.
 */
using UnityEngine;

public class LocalLeaderBoardPanel : MonoBehaviour
{
    #region member
    private static LocalLeaderBoardPanel _instance = null;
    public GameObject itemPrefab;

    private UIGrid grid;
    #endregion
    // Use this for initialization
    void Start()
    {
        _instance = this;

        grid = transform.FindChild("grid").GetComponent(typeof(UIGrid)) as UIGrid;
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    public static LocalLeaderBoardPanel GetInstance()
    {
        return _instance;
    }

    public void ConstructLeaderBoard()
    {
        int count = grid.transform.childCount;

        for (int i = 0; i < count; i++)
        {
            GameObject.Destroy(grid.transform.GetChild(i).gameObject);
        }
        // Destroy takes effect at frame end, so detaching empties the grid at once and Reposition
        // lays out no stale rows.
        grid.transform.DetachChildren();
        grid.Reposition();
    }
}
