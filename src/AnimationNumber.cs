/*
 * Counts a float from a start value to an end value in equal steps, one step per Frame call, and
 * then runs the registered callbacks once. The factory methods build fade counters (0 to 1, or 1
 * to 0) and move counters that start at an object's current local X or Y and end offset by the
 * given amount. A counter never moves the object itself, so the caller reads Current each frame
 * and applies it. Callbacks added with AddOnFinish fire on the Frame call after the one that
 * reaches End.
 */
using UnityEngine;
using System.Collections;

public class AnimationNumber
{
	public float Begin;
	public float End;
	public float Frames;

	/// <summary>
	/// Step count shared by every fade counter; changing it affects only counters created
	/// afterwards.
	/// </summary>
	public static int FadingFrame = 4;


	private ArrayList onFinishes;

	private float diff;
	public float Current;
	private bool isActive;
	public AnimationNumber(float b,float e,float f)
	{
		onFinishes = new ArrayList ();
		Begin = b;
		End = e;
		Frames = f;

		if(f!=0)
		{
			// Step added per Frame call; for example, 0 to 1 over 4 frames gives 0.25. When f is
			// zero, diff stays 0, so Frame finishes only if Begin already meets End.
			diff = (e-b)/f;
		}

		Current = Begin;

		isActive = true;
	}

	/// <summary>
	/// フェードインカウントを作成します
	/// </summary>
	/// <returns>フェードイン表示のための新規カウンタ</returns>
	public static AnimationNumber CreateFadingInCount()
	{
		return new AnimationNumber( 0f, 1f, FadingFrame );
	}

	/// <summary>
	/// フェードアウトカウントを作成します
	/// </summary>
	/// <returns>フェードアウト表示のための新規カウンタ</returns>
	public static AnimationNumber CreateFadingOutCount()
	{
		return new AnimationNumber( 1f, 0f, FadingFrame );
	}
	/// <summary>
	/// オブジェクトのX座標へ移動するカウンタを作ります
	/// </summary>
	/// <returns>オブジェクトのX軸移動カウンタ</returns>
	/// <param name="gm">操作対象のオブジェクト</param> 
	/// <param name="move">移動量</param> 
	/// <param name="frame">フレーム数</param> 
	public static AnimationNumber CreateMovingCountX(GameObject gm,float move,int frame)
	{
		return new AnimationNumber(gm.transform.localPosition.x
		                           ,gm.transform.localPosition.x+move,frame);
	}
	/// <summary>
	/// オブジェクトのY座標へ移動するカウンタを作ります
	/// </summary>
	/// <returns>オブジェクトのY軸移動カウンタ</returns>
	/// <param name="gm">操作対象のオブジェクト</param> 
	/// <param name="move">移動量</param> 
	/// <param name="frame">フレーム数</param> 
	public static AnimationNumber CreateMovingCountY(GameObject gm,float move,int frame)
	{
		return new AnimationNumber(gm.transform.localPosition.y
		                           ,gm.transform.localPosition.y+move,frame);
	}
	/// <summary>
	/// テキストメッシュのX座標へ移動するカウンタを作ります
	/// </summary>
	/// <returns>テキストメッシュのX軸移動カウンタ</returns>
	/// <param name="tm">操作対象のテキストメッシュ</param> 
	/// <param name="move">移動量</param> 
	/// <param name="frame">フレーム数</param> 
	public static AnimationNumber CreateMovingCountX(TextMesh tm,float move,int frame)
	{
		return new AnimationNumber(tm.transform.localPosition.x
		                           ,tm.transform.localPosition.x+move,frame);
	}
	/// <summary>
	/// テキストメッシュのY座標へ移動するカウンタを作ります
	/// </summary>
	/// <returns>テキストメッシュのY軸移動カウンタ</returns>
	/// <param name="tm">操作対象のテキストメッシュ</param> 
	/// <param name="move">移動量</param> 
	/// <param name="frame">フレーム数</param> 
	public static AnimationNumber CreateMovingCountY(TextMesh tm,float move,int frame)
	{
		return new AnimationNumber(tm.transform.localPosition.y
		                           ,tm.transform.localPosition.y+move,frame);
	}
	/// <summary>
	/// Callbacks added after the counter has finished run on the next Frame call.
	/// </summary>
	public void AddOnFinish(System.Action a)
	{
		onFinishes.Add (a);
	}
	private void onFinishCount()
	{
		foreach(System.Action a in onFinishes)
		{
			a();
		}
		onFinishes.Clear ();
	}
	public float Diff{
		get{
			return diff;
		}
		set{
		
		}
	}

	/// <summary>
	/// Fading in by steps of 0.25 takes Current to 0.25, 0.5 and 0.75, and the fourth call reaches
	/// 1, clamps it and marks the counter inactive. The fifth call runs the callbacks. Later calls
	/// find the list empty, so each callback runs once. The clamp stops float drift from
	/// overshooting End.
	/// </summary>
	public void Frame()
	{
		if(!isActive)
		{
			onFinishCount();

			return ;
		}

		Current += diff;
		if(diff<0)
		{
			if(Current<=End)
			{
				Current = End;
				isActive = false;
			}
		}
		else
		{
			if(Current>=End)
			{
				Current = End;
				isActive = false;
			}
		}

	}

}
