/*
 * Rebuilds a grid of cards when ConstructLeaderBoard is called: old children are removed, one
 * loading card is added, then six app cards, each given a name, price text, icon sprite, corner
 * sprite and an app ID for its AdsAppClick component. Start stores the single instance and the
 * child grid, so ConstructLeaderBoard must only be called after Start.
 */
using UnityEngine;

public class GameOverLeaderPanel : MonoBehaviour
{
    private static GameOverLeaderPanel _instance;

    public GameObject itemPrefab;
    /// <summary>
    /// Every card built here comes from this prefab, which needs children named Name-Label,
    /// Price-Label, App-Icon and App-bookmark, plus an AdsAppClick component for the app cards, or
    /// the lookups below throw.
    /// </summary>
    public GameObject adsItemPrefab;

    private UIGrid grid;

    // Use this for initialization
    void Start ()
    {
        _instance = this;
        // ConstructLeaderBoard depends on this child named grid being found.
        grid = transform.FindChild("grid").GetComponent(typeof(UIGrid)) as UIGrid;
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Returns the last instance whose Start ran, or null before any has.
    /// </summary>
    public static GameOverLeaderPanel GetInstance()
    {
        return _instance;
    }

    public void ConstructLeaderBoard()
    {
        // Object.Destroy is deferred to the end of the frame, so childCount stays fixed during
        // this loop and each index still points at an existing child.
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Object.Destroy(grid.transform.GetChild(i).gameObject);
        }
        // The destroyed children would otherwise stay under the grid until the frame ends, so they
        // are detached here and the Reposition calls do not count them.
        grid.transform.DetachChildren();
        grid.Reposition();

        // The first card shows only loading text; its price, icon and corner are hidden by setting
        // their alpha to 0.
        GameObject card = Instantiate(adsItemPrefab) as GameObject;
        UILabel nameLabel = card.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        UILabel priceLabel = card.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        UISprite icon = card.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        UISprite corner = card.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
        // Reparenting keeps the card's world transform, so local scale and position are reset
        // afterward to match the grid's own scale and origin until Reposition lays it out.
        card.transform.parent = grid.transform;
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.localPosition = new Vector3(0, 0, 0);
        nameLabel.text = "LOADING... LEADBOARD...";
        // Lets the loading text wrap onto a second line.
        nameLabel.maxLineCount = 2;
        priceLabel.alpha = 0;
        icon.alpha = 0;
        corner.alpha = 0;




        // Each remaining card repeats the same lookup and placement steps, then sets its own
        // texts, sprite names and the app ID that its AdsAppClick component receives.
        card = Instantiate(adsItemPrefab) as GameObject;
        nameLabel = card.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        priceLabel = card.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        icon = card.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        corner = card.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
        card.transform.parent = grid.transform;
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.localPosition = new Vector3(0, 0, 0);
        nameLabel.text = "Hex Maze";
        priceLabel.text = "[FREE]";
        icon.spriteName = "hex maze";
        corner.spriteName = "new arrival";

        AdsAppClick appClick = card.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
        appClick.SetAppID(AdsAppClick.APP_ID_HEX_MAZE);




        card = Instantiate(adsItemPrefab) as GameObject;
        nameLabel = card.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        priceLabel = card.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        icon = card.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        corner = card.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
        card.transform.parent = grid.transform;
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.localPosition = new Vector3(0, 0, 0);
        nameLabel.text = "Pop Stone";
        priceLabel.text = "[FREE]";
        icon.spriteName = "pop stone";
        corner.spriteName = "free";
        appClick = card.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
        appClick.SetAppID(AdsAppClick.APP_ID_POP_STONE);




        card = Instantiate(adsItemPrefab) as GameObject;
        nameLabel = card.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        priceLabel = card.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        icon = card.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        corner = card.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
        card.transform.parent = grid.transform;
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.localPosition = new Vector3(0, 0, 0);
        nameLabel.text = "Pop Star HD FULL";
        priceLabel.text = "[$0.99]";
        icon.spriteName = "pop star";
        corner.spriteName = "hot";
        appClick = card.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
        appClick.SetAppID(AdsAppClick.APP_ID_POP_STAR);




        card = Instantiate(adsItemPrefab) as GameObject;
        nameLabel = card.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        priceLabel = card.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        icon = card.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        corner = card.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
        card.transform.parent = grid.transform;
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.localPosition = new Vector3(0, 0, 0);
        nameLabel.text = "Galactic Gem";
        priceLabel.text = "[FREE]";
        icon.spriteName = "galactic gem";
        corner.spriteName = "new arrival";
        appClick = card.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
        appClick.SetAppID(AdsAppClick.APP_ID_GALACTIC_GEM);




        card = Instantiate(adsItemPrefab) as GameObject;
        nameLabel = card.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        priceLabel = card.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        icon = card.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        corner = card.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
        card.transform.parent = grid.transform;
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.localPosition = new Vector3(0, 0, 0);
        nameLabel.text = "Super Jewels Quest";
        priceLabel.text = "[FREE]";
        icon.spriteName = "super jewels quest";
        corner.spriteName = "free";
        appClick = card.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
        appClick.SetAppID(AdsAppClick.APP_ID_SUPER_JEWEL_QUEST);

        // Last of the six app cards; cards are parented in creation order, so moving a block here
        // moves its card among the others.
        card = Instantiate(adsItemPrefab) as GameObject;
        nameLabel = card.transform.FindChild("Name-Label").GetComponent(typeof(UILabel)) as UILabel;
        priceLabel = card.transform.FindChild("Price-Label").GetComponent(typeof(UILabel)) as UILabel;
        icon = card.transform.FindChild("App-Icon").GetComponent(typeof(UISprite)) as UISprite;
        corner = card.transform.FindChild("App-bookmark").GetComponent(typeof(UISprite)) as UISprite;
        card.transform.parent = grid.transform;
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.localPosition = new Vector3(0, 0, 0);
        nameLabel.text = "JewelsQuest!";
        priceLabel.text = "[$0.99]";
        icon.spriteName = "jewelsquest";
        corner.spriteName = "hot";
        appClick = card.GetComponent(typeof(AdsAppClick)) as AdsAppClick;
        appClick.SetAppID(AdsAppClick.APP_ID_JEWELSQUEST);
       
        // Lays out the seven cards now parented to the grid, with the old children already
        // detached.
        grid.Reposition();

    }



}
