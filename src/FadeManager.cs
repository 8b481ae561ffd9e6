/*
 * Fades the alpha of an overlay image between two values, one step per update, and runs callbacks
 * when the target is reached. A Prepare method sets the start and end alpha, shows the overlay and
 * starts fading. Each update adds diff to the working alpha c and writes it into the image color.
 * Reaching the end sets a flag, and the next update runs the queued callbacks once and then the
 * late callback. The Prepare methods do not reset c, so each fade continues from the current
 * alpha.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class FadeManager : LocalMono
{

	public UnityEngine.UI.Image Poly;
	public float BeginAlpha;
	public float EndAlpha;
	public float FadingFrames;
	private float c;
	float diff;

	private bool fading;

	
	private ArrayList onFinisheds;
	public FadeManager()
	{
		onFinisheds = new ArrayList ();
	}

	private bool isFinished;

	public void PrepareFadeOutState(Action a = null)
	{
		SetFadingOutParams ();

			if ( a!=null) {
				// The late callback is replaced only when one is given; otherwise the previous one
				// runs again.
				onLateFinished = a;
		}

		this.gameObject.SetActive (true);
		Poly.gameObject.SetActive(true);
		Debug.Log("_150917 FO active : true");
		PlayFading();
	}
	
	
	public void PrepareHalfFadeOutState(Action a = null)
	{
		SetHalfFadingOutParams ();
		
		if ( a!=null) {
			onLateFinished = a;
		}
		
		this.gameObject.SetActive (true);
		Poly.gameObject.SetActive(true);
		Debug.Log("_150917 Half FO active : true");
		PlayFading();
	}
	
	public void PrepareFadeInState(Action a = null)
	{
		SetFadingInParams ();
		if ( a!=null) {
			onLateFinished = a;
		}
			// When the fade in completes, this hides only the overlay and leaves this object
			// active.
			AddOnFinished( new System.Action( ()=> {
				this.gameObject.SetActive (true);
				Poly.gameObject.SetActive(false);
			}) );
		this.gameObject.SetActive (true);
			Poly.gameObject.SetActive(true);
		PlayFading();
	}
	
	//フェードイン、アウトの実行を設定します
	public void PlayFading()
	{
		fading = true;
	}
	
	//フェードイン、アウトの実行を停止します
	public void StopFading()
	{
		// Clearing a pending finish leaves its callbacks queued until a later fade completes.
		isFinished = false;
		fading = false;
	}
	
	/// <summary>
	/// フェードが終了した後に実行する処理を登録します
	/// </summary>
	/// <param name="a">フェードが終了した際の処理</param>
	public void AddOnFinished(Action a)
	{
		onFinisheds.Add(a);
	}
	private void OnFinished()
	{
		foreach(Action a in onFinisheds)
		{
			a();
		}
		
		onFinisheds.Clear ();
		onLateFinished();
	}
	
	
	//フェード実行中かを取得します
	public bool Fading
	{
		get{
			return fading;
		}
	}
	
	protected  override void onAwake ()
	{
		base.onAwake();
		
		c = BeginAlpha;
		diff = 0f;
		if( FadingFrames != 0f ) {
			diff = ( EndAlpha - BeginAlpha ) / FadingFrames;
		}
		
		isFinished = false;
	}
	public void SetFadingInParams()
	{
		isFinished = false;
		{
			BeginAlpha = 1f;
			EndAlpha = 0f;
			if( FadingFrames != 0f ) {
				diff = ( EndAlpha - BeginAlpha ) / FadingFrames;
			}
		}
	}

	public void SetFadingInParamsFromBlack()
	{
		Color col = Poly.color;
		col.a = 1;
		Poly.color = col;
		// Starts from full black, so the fade in covers the whole range from 1 to 0.
		c = 1;
		PrepareFadeInState (new System.Action (() => {

		}));
	}
	public void SetFadingOutParams()
	{
		isFinished = false;
		BeginAlpha = 0;
		EndAlpha = 1;
		if( FadingFrames != 0f ) {
			diff = ( EndAlpha - BeginAlpha ) / FadingFrames;
		}
	}
	public void SetHalfFadingOutParams()
	{
		isFinished = false;
		BeginAlpha = 0;
		// Starting from an alpha of 0, this reaches 0.5. If c already sits at 1, the first step
		// clamps straight down to 0.5.
		EndAlpha = 0.5f;
		if( FadingFrames != 0f ) {
			diff = ( EndAlpha - BeginAlpha ) / FadingFrames;
		}
	}
	
	protected override void onStart ()
	{
		base.onStart ();
	}
	
	private System.Action onLateFinished = new System.Action(() => {
	});
	protected override void onUpdate ()
	{
		if(isFinished)
		{
		
			OnFinished();
			isFinished = false;
		}
		if(!fading)
		{
			base.onUpdate();
			return;
		}
		
		
		if(!Application.isPlaying)
		{
			base.onUpdate();
			return ;
		}
		
		// With FadingFrames of 30, diff is 1/30 per update. A diff of 0 leaves fading set but
		// never advances c.
		c += diff;
		if( diff > 0 ) {
			if( c >= EndAlpha ) {
				c = EndAlpha;
					fading = false;
				isFinished = true;
			}
		} else if( diff < 0 ) {
			if( c <= EndAlpha ) {
				c = EndAlpha;
					fading = false;
				isFinished = true;
			}
		} else {
			base.onUpdate();
			return ;
		}
		
		{
			//ここでフェードの更新がかかる
			Color col = Poly.color;
			col.a = c;
			Poly.color = col;
		}
		
		base.onUpdate();
	}
}
