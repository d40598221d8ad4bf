/*
 * Shows a cropped view of the current map's terrain texture centred on the camera, plus a button
 * that opens the full map window. setFromMapIndex loads the texture for a map and picks the zoom.
 * sync recentres the crop on the camera's map position each time it is called and does nothing
 * while the window is inactive.
 */
using UnityEngine;
using UnityEngine.UI;

//-----------------------------------------------------------------------------------------------------------------------------
public class cWindow_Minimap : cWindow
{

    //Instance in the scene.
    public static cWindow_Minimap     mSpecificClassInstance                    = null;
               
    //Context (In-Scene pointers)
    private cGUIButton          mButton_Expand;

    private RawImage            mRawImage_Map;
    private Image               mImage_RedDot;

    /// <summary>
    /// Size of the visible crop in UV units, where 0 to 1 spans the whole image, and its halves,
    /// used to centre the crop.
    /// </summary>
    private float               mUV_W;
    private float               mUV_H;
    private float               mUV_WHalf;
    private float               mUV_HHalf;

    /// <summary>
    /// Texture size in pixels, read once in fullyInit from the texture assigned at that time. sync
    /// divides the camera's map coordinates by these.
    /// </summary>
    private float               mPixelsInMapImageX;
    private float               mPixelsInMapImageY;
    
    //-------------------------------------------------------------------------------------------------------------------------
    void                        Awake()
    {
        mSpecificClassInstance = this;
        
        gameObject.SetActive(false);
        
        mWindowType             = WINDOWTYPE_PASSIVE;
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override void       fullyInit()
    {
        if(mHasFullyInit)
        {
            return;
        }
        
        mHasFullyInit = true;

        windowPosition_Set();

        //Setup variables pointing towards objects in the canvas.
        mButton_Expand          = button_CreateFromUIImageTransform(transform.Find("imageMiniButton"));

        mImage_RedDot           = transform.Find("imageRedDot").GetComponent<Image>();
        mRawImage_Map           = transform.Find("rawImageMap").GetComponent<RawImage>();

        mPixelsInMapImageX      = mRawImage_Map.texture.width;
        mPixelsInMapImageY      = mRawImage_Map.texture.height;
    }

    //----------------------------------------------------------------------------------------------------------------
    public  void                    setFromMapIndex(cMapData mapDataIn)
    {

        // The file name is the map index padded to two digits, e.g. 7 gives
        // graphics_maps/07_terrain and 12 gives graphics_maps/12_terrain.
        mRawImage_Map.texture   = cUtil.texture_LoadFromResources("graphics_maps/" + ((mapDataIn.mIndexInDatabase < 10) ? "0" + mapDataIn.mIndexInDatabase : mapDataIn.mIndexInDatabase.ToString() ) + "_terrain");

        if(mapDataIn.mBaseType == DBMap.BASETYPE_OVERWORLD)
        {

            mRawImage_Map.color     = new Color(1, 1, 1, cGameSettings.GUI_MINIMAP_ALPHA);

            mUV_W                   = cGameSettings.GUI_MINIMAP_TARGET_UV_FOROVERWORLD;
            // The height follows the on-screen rect's aspect ratio, e.g. a 200 by 100 rect with
            // width 0.2 gives height 0.1.
            mUV_H                   = (mRawImage_Map.rectTransform.rect.height / mRawImage_Map.rectTransform.rect.width) * mUV_W;
            mUV_WHalf               = mUV_W * 0.5f;
            mUV_HHalf               = mUV_H * 0.5f;
            
            mImage_RedDot.rectTransform.localScale      = new Vector2(1, 1);
        }
        else
        {
            
            mRawImage_Map.color     = new Color(1, 1, 1, cGameSettings.GUI_MINIMAP_ALPHA);

            // Dungeons scale the visible width by a multiplier, and the red dot is divided by the
            // same value so its size follows the zoom.
            mUV_W                   = cGameSettings.GUI_MINIMAP_TARGET_UV_FOROVERWORLD * cGameSettings.GUI_MINIMAP_UV_MULT_FORDUNGEON;
            mUV_H                   = (mRawImage_Map.rectTransform.rect.height / mRawImage_Map.rectTransform.rect.width) * mUV_W;
            mUV_WHalf               = mUV_W * 0.5f;
            mUV_HHalf               = mUV_H * 0.5f;

            mImage_RedDot.rectTransform.localScale      = new Vector2(1, 1) / cGameSettings.GUI_MINIMAP_UV_MULT_FORDUNGEON;
        }

        // Applies the new zoom and crop at once.
        sync();
    }
    
    //----------------------------------------------------------------------------------------------------------------
    public  override void       onActivated()
    {
        
    }

	public override void onDeactivated()
	{
		
	}

    //----------------------------------------------------------------------------------------------------------------
    public  void                sync()
    {
        // An inactive minimap skips the update, so callers need not check before syncing.
        if(!mIsActive)
        {
            return;
        }
        
        fullyInit();
        
        
        
        // Centres the crop on the camera, with v flipped because texture v counts from the bottom.
        // E.g. camera x 512 on a 1024-pixel texture with width 0.25 gives u = 0.5 - 0.125 = 0.375.
        mRawImage_Map.uvRect  = new Rect(   (cCamera.mMapPosition.mX / mPixelsInMapImageX) - mUV_WHalf, 
                                            1 - (cCamera.mMapPosition.mY / mPixelsInMapImageY) - mUV_HHalf, 
                                            mUV_W, 
                                            mUV_H );

    }

    
    //----------------------------------------------------------------------------------------------------------------
    public  override bool       button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {

        if(bIn == mButton_Expand)
        {
            sfx_Play(cAudioSFX.sGUI_PageTurn);
            
            // Opens the full map, and the minimap itself stays active.
            cWindow_Fullmap.mSpecificClassInstance.setActive(true);
            return true;
        }

        return false;
    }

}
