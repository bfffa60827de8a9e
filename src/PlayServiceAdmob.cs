/*
 * Manages a single Android ad banner through the AndroidAdMobController singleton. On Start the
 * object survives scene loads, the controller is initialized with the banner unit id and tagged
 * for child-directed treatment, and a bottom-centre banner is created. Only one banner id is
 * tracked, so replacing it must go through Destrouy first.
 */
using UnityEngine;

/// <summary>
/// Keeps one banner; every Create method destroys the one before it, and Hide, Show, Refresh and
/// Destrouy act on it.
/// </summary>
public class PlayServiceAdmob : Singleton<PlayServiceAdmob>
{
	private const string BANNERS_AD_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
	private GoogleMobileAdBanner banner;

	void Start()
	{
		DontDestroyOnLoad( gameObject );
		Singleton<AndroidAdMobController>.instance.Init( BANNERS_AD_ID );
		Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment( true );
		CreateBannerBottomCenter();
	}


	public void CreateBannerCustomPos()
	{
		Destrouy();
		// Uses the overload taking two numbers instead of a TextAnchor.
		banner = Singleton<AndroidAdMobController>.instance.CreateAdBanner( 300, 100, GADBannerSize.BANNER );
	}
	
	
	public void CreateBannerUpperLeft()
	{
		Destrouy();
		banner = Singleton<AndroidAdMobController>.instance.CreateAdBanner( TextAnchor.UpperLeft, GADBannerSize.BANNER );
	}
	
	
	public void CreateBannerUpperCneter()
	{
		Destrouy();
		banner = Singleton<AndroidAdMobController>.instance.CreateAdBanner( TextAnchor.UpperCenter, GADBannerSize.BANNER );
	}


	public void CreateBannerBottomLeft()
	{
		Destrouy();
		banner = Singleton<AndroidAdMobController>.instance.CreateAdBanner( TextAnchor.LowerLeft, GADBannerSize.BANNER );
	}


	public void CreateBannerBottomCenter()
	{
		Destrouy();
		banner = Singleton<AndroidAdMobController>.instance.CreateAdBanner( TextAnchor.LowerCenter, GADBannerSize.BANNER );
	}

	public void CreateBannerBottomRight()
	{
		Destrouy();
		banner = Singleton<AndroidAdMobController>.instance.CreateAdBanner( TextAnchor.LowerRight, GADBannerSize.BANNER );
	}

	public void Hide()
	{
		// Before any Create, or after Destrouy, banner is null and these calls do nothing.
		if( banner != null )
		{
			banner.Hide();
		}
	}
	
	public void Show()
	{
		if( banner != null )
		{
			banner.Show();
		}
	}
	
	public void Refresh()
	{
		if( banner != null )
		{
			banner.Refresh();
		}
	}
	
	public void Destrouy()
	{
		if( banner == null )
		{
			return;
		}
		// The controller destroys the banner by its id; clearing the field afterwards makes a
		// second Destrouy return early.
		Singleton<AndroidAdMobController>.instance.DestroyBanner( banner.id );
		banner = null;
	}
}
