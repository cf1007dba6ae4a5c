/*
 * Moves a booster icon from where it is placed onto a target object, then credits one booster of
 * its type and shows a star effect at the target. Callers set BoosterIndex, DelayFrame and the
 * target before it flies. Update then counts frames through three steps: a wait, a flight and an
 * arrival.
 */
using UnityEngine;

public class BoosterBulletScript : MonoBehaviour
{
    public const int FLY_FRAMES = 30;

    private int boosterIndex = 1;
    private int delayFrame = 0;
    private GameObject startObj;
    private GameObject endObj;
    private int frameIndex = 0;
    private UISprite _sprite;

    public int BoosterIndex
    {
        get { return boosterIndex; }
        set { boosterIndex = value; }
    }

    public int DelayFrame
    {
        get { return this.delayFrame; }
        set { this.delayFrame = value; }
    }

    void Start()
    {
        // Indices 1 to 5 each choose a props sprite; any other index keeps the sprite name already
        // on the widget.
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        switch (boosterIndex)
        {
            case 1:
                _sprite.spriteName = "props1";
                break;
            case 2:
                _sprite.spriteName = "props2";
                break;
            case 3:
                _sprite.spriteName = "props3";
                break;
            case 4:
                _sprite.spriteName = "props4";
                break;
            case 5:
                _sprite.spriteName = "props5";
                break;
            default:
                break;
        }
        _sprite.MakePixelPerfect();
        // Set after MakePixelPerfect, so this fixed 60 by 60 size replaces the pixel-perfect one.
        _sprite.transform.localScale = new Vector3(60, 60, 1);

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 
            transform.localPosition.z - 30);
        _sprite.depth = 200;
        _sprite.alpha = 0;
    }

    void Update()
    {
        ++frameIndex;
        // With delayFrame 1 it waits until frame 10, moves on frames 10 to 32 and arrives on frame
        // 33. From delayFrame 5 up, the wait outlasts the arrival frame, so the arrival step runs
        // as soon as waiting stops.
        if (frameIndex < delayFrame*10)
        {
            return;
        }
        else if (frameIndex >= FLY_FRAMES + delayFrame*3)
        {
            // Destroy takes effect after this frame, so the lines below still run.
            Destroy(gameObject);
            GameBottomBannerView.GetInstance().AddBoostByNumberEx(boosterIndex, 1);

            GameObject effectIns = Instantiate(GameTopBannerView.GetInstance().gatherStarPrefab) as GameObject;
            effectIns.transform.parent = GameBottomBannerView.GetInstance().transform;
            effectIns.transform.localScale = new Vector3(1, 1, 1);
            effectIns.transform.position = new Vector3(endObj.transform.position.x, endObj.transform.position.y, endObj.transform.position.z-0.2f);
        }
        else
        {
            _sprite.alpha = 1;
            // Dividing the remaining gap by the frames left lands the sprite exactly on the target
            // in the last flight frame; the divisor is at least 1 in this branch.
            Vector3 position = (endObj.transform.position - transform.position) / (FLY_FRAMES + delayFrame*3 - frameIndex);
            transform.position += position;
        }
    }

    public void SetStartEndTarget(GameObject obj1, GameObject obj2)
    {
        startObj = obj1;
        endObj = obj2;
    }
}
