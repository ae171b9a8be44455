/*
 * Renders a string as a row of atlas sprites, one child object per character. SetValue stores the
 * text and calls Reflash, which counts the characters, destroys the old children and builds a new
 * sprite for each character. Each sprite is placed by the chosen corner: centred on the origin,
 * starting at it, or ending at it. Sprites are spaced mPicWidth plus xOffset apart and scaled to
 * mPicWidth by mPicHeight.
 */
using UnityEngine;

public class AtlasNum : MonoBehaviour
{

    public UIAtlas mAtlas;
    public int mPicWidth;
    public int mPicHeight;
    //offset
    public int xOffset;

    public enum Cornor
    {
        LEFT,
        RIGHT,
        CENTER,
    }
    private int mNumCount;
    public string mValue = string.Empty;
    public Cornor cornor = Cornor.CENTER;
    // Use this for initialization

    void Start()
    {
        Reflash();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Maps one character to a sprite name: '/' uses the "sub" sprite, and any other character
    /// becomes its own sprite name, so the atlas needs sprites named "0", "1" and so on.
    /// </summary>
    UISprite SetSprite(UISprite sprite, char value)
    {
        sprite.atlas = mAtlas;
        sprite.spriteName = string.Empty;

        //show / image
        if (value == '/')
        {
            sprite.spriteName = "sub";
        }
        else
        {
            sprite.spriteName += value;
        }

        sprite.depth = 10;

        return sprite;
    }
    void AddUISpriteToGameObject(string value, int index)
    {
        GameObject image = new GameObject();
        image.AddComponent<UISprite>();
        UISprite sprite = image.GetComponent<UISprite>();

        SetSprite(sprite, value[index]);
        
        image.transform.parent = transform;

        //set postition
        if (cornor == Cornor.CENTER)
        {
            // Centres the row around the origin; with mPicWidth 20, no xOffset and 3 digits, the
            // positions are -20, 0 and 20 in integer math.
            image.transform.localPosition = new Vector3(index * mPicWidth + index * xOffset - mPicWidth * mNumCount / 2 + mPicWidth / 2 - (mNumCount - 1) * xOffset / 2, 0, 0);
        }
        else if (cornor == Cornor.LEFT)
        {
            // Left alignment starts the row at the origin: with mPicWidth 20, no xOffset and 3
            // digits, the centres are 10, 30 and 50.
            image.transform.localPosition = new Vector3(index * mPicWidth + mPicWidth / 2 + index * xOffset, 0, 0);
        }
        else if (cornor == Cornor.RIGHT)
        {
            // Right alignment ends the row at the origin: with the same numbers, the centres are
            // -50, -30 and -10.
            image.transform.localPosition = new Vector3(-mPicWidth * mNumCount + mPicWidth / 2 + index * mPicWidth - xOffset * (mNumCount - 1) + index * xOffset, 0, 0);
        }

        //set scale
        image.transform.localScale = new Vector3(mPicWidth, mPicHeight, 1);
    }
    void CreateGameObject(string value, int index)
    {
        AddUISpriteToGameObject(value, index);
    }

    void Reflash()
    {
        string value = mValue;
        // Must be set before the children are created, because the CENTER and RIGHT positions
        // depend on it.
        mNumCount = value.Length;

        CommonFunc.DestroyAllChild(transform);


        //get value count
        //create game object to every number
        int id = 0;
        for(int i=0;i<value.Length;++i)
        {
          
            CreateGameObject(value, id);
            ++id;
        }

    }

    //set mValue
    public void SetValue(string value)
    {
        mValue = value;
        Reflash();
    }

}
