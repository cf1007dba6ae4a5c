/*
 * Builds a fixed list of rows in an NGUI grid. Each call clears the grid, then adds a status row
 * that shows only a loading message, then six app promotion rows made from adsItemPrefab. Each
 * promotion row gets a name, a price tag, an icon sprite, a bookmark sprite and an app ID passed
 * to its AdsAppClick component. A static instance set in Start lets button scripts reach the
 * panel. The global scores button calls ConstructLeaderBoard just before showing view 9.
 */
using UnityEngine;

public class GlobalLeaderBoardPanel : MonoBehaviour
{
    #region member
    /// <summary>
    /// Assigned in Start, so GetInstance returns null until this component's Start has run; if
    /// several panels exist, the last one to start is returned.
    /// </summary>
    private static GlobalLeaderBoardPanel _instance = null;
    public GameObject itemPrefab;
    /// <summary>
    /// Every row built here comes from this prefab, so it needs direct children named Name-Label,
    /// Price-Label, App-Icon and App-bookmark and an AdsAppClick on its root, or the lookups below
    /// fail.
    /// </summary>
    public GameObject adsItemPrefab;

    /// <summary>
    /// Looked up once in Start; ConstructLeaderBoard uses it, so it must not be called before this
    /// component has started.
    /// </summary>
    private UIGrid grid;

    #endregion
    // Use this for initialization
    void Start()
    {
        _instance = this;

        // FindChild searches only direct children; with no child named "grid" it yields null and
        // the GetComponent call throws.
        grid = transform.FindChild("grid").GetComponent(typeof(UIGrid)) as UIGrid;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static GlobalLeaderBoardPanel GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Rebuilds the grid from scratch on every call, so repeated clicks do not pile up rows; the
    /// result is always seven rows, one status row plus six promotion rows.
    /// </summary>
    public void ConstructLeaderBoard()
    {
        // The count is taken once because Destroy only removes objects at the end of the frame, so
        // GetChild(i) still finds every old child while the loop runs.
        int count = grid.transform.childCount;
        
        for (int i = 0; i < count; i++)
        {
            GameObject.Destroy(grid.transform.GetChild(i).gameObject);
        }
        // The destroyed rows linger until the frame ends, so they are detached now to keep them
        // out of the grid's layout alongside the new rows.
        grid.transform.DetachChildren();
        grid.Reposition();

        // The status row reuses the promotion layout, but only its name label is meant to be seen.
        GameObject item = Instantiate(adsItemPrefab) as GameObject;
        UILabel nameLabel = item.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        UILabel priceLabel = item.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        UISprite appIcon = item.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        UISprite bookMark = item.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;

        // After parenting, the row is reset to unit scale at the grid origin so it takes the
        // grid's local space; the final Reposition call places it.
        item.transform.parent = grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localPosition = new Vector3(0, 0, 0);

        nameLabel.text = "LOADING... LEADBOARD...";
        // Allows the status text to wrap onto a second line instead of staying on one.
        nameLabel.maxLineCount = 2;
        // The price, icon and bookmark stay in the row but are made invisible through zero alpha.
        priceLabel.alpha = 0;
        appIcon.alpha = 0;
        bookMark.alpha = 0;

        // Each block from here on repeats the same steps for one app: instantiate, find the four
        // children, parent and reset to the grid, then set the texts, the sprite names and the app
        // ID.
        if (true)
        {
            item = Instantiate(adsItemPrefab) as GameObject;
            nameLabel = item.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
            priceLabel = item.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
            appIcon = item.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
            bookMark = item.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
            item.transform.parent = grid.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);

            nameLabel.text = "Hex Maze";
            priceLabel.text = "[FREE]";
            // Sprite names are looked up by name in the atlas the icon sprite uses, so each must
            // match an atlas entry exactly.
            appIcon.spriteName = "hex maze";
            // The bookmark sprite is the corner badge; it reuses the same few badge names across
            // rows.
            bookMark.spriteName = "new arrival";
            AdsAppClick appClick = item.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
            // The click component only receives an ID constant here; what a click on the row does
            // with it is decided inside AdsAppClick.
            appClick.SetAppID(AdsAppClick.APP_ID_HEX_MAZE);
        }
        if (true)
        {
            item = Instantiate(adsItemPrefab) as GameObject;
            nameLabel = item.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
            priceLabel = item.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
            appIcon = item.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
            bookMark = item.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
            item.transform.parent = grid.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);

            nameLabel.text = "Pop Stone";
            priceLabel.text = "[FREE]";
            appIcon.spriteName = "pop stone";
            bookMark.spriteName = "free";
            AdsAppClick appClick = item.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
            appClick.SetAppID(AdsAppClick.APP_ID_POP_STONE);
        }

        if (true)
        {
            item = Instantiate(adsItemPrefab) as GameObject;
            nameLabel = item.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
            priceLabel = item.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
            appIcon = item.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
            bookMark = item.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
            item.transform.parent = grid.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);

            nameLabel.text = "Pop Star HD FULL";
            // The price is display text only; nothing in this panel reads it back or checks it.
            priceLabel.text = "[$0.99]";
            appIcon.spriteName = "pop star";
            bookMark.spriteName = "hot";
            AdsAppClick appClick = item.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
			appClick.SetAppID(AdsAppClick.APP_ID_POP_STAR);
        }
        if (true)
        {
            item = Instantiate(adsItemPrefab) as GameObject;
            nameLabel = item.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
            priceLabel = item.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
            appIcon = item.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
            bookMark = item.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
            item.transform.parent = grid.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);

            nameLabel.text = "Galactic Gem";
            priceLabel.text = "[FREE]";
            appIcon.spriteName = "galactic gem";
            bookMark.spriteName = "new arrival";
            AdsAppClick appClick = item.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
			appClick.SetAppID(AdsAppClick.APP_ID_GALACTIC_GEM);
        }

        if (true)
        {
            item = Instantiate(adsItemPrefab) as GameObject;
            nameLabel = item.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
            priceLabel = item.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
            appIcon = item.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
            bookMark = item.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
            item.transform.parent = grid.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);

            nameLabel.text = "Super Jewels Quest";
            priceLabel.text = "[FREE]";
            appIcon.spriteName = "super jewels quest";
            bookMark.spriteName = "free";
            AdsAppClick appClick = item.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
			appClick.SetAppID(AdsAppClick.APP_ID_SUPER_JEWEL_QUEST);
        }
        if (true)
        {
            item = Instantiate(adsItemPrefab) as GameObject;
            nameLabel = item.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
            priceLabel = item.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
            appIcon = item.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
            bookMark = item.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
            item.transform.parent = grid.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);

            nameLabel.text = "JewelsQuest!";
            priceLabel.text = "[$0.99]";
            appIcon.spriteName = "jewelsquest";
            bookMark.spriteName = "hot";
            AdsAppClick appClick = item.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
            appClick.SetAppID(AdsAppClick.APP_ID_JEWELSQUEST);
        }

        // Lays out all seven new rows in one pass, after every one of them has been parented to
        // the grid.
        grid.Reposition();
    }
}
