/*
 * Captures the main camera's view with per-pixel transparency by rendering it twice, over solid
 * black and over solid white, and deriving each pixel's alpha from how much its red channel
 * changes between the two. The camera's clear flags and background colour are restored afterwards,
 * and the caller owns the returned texture.
 */
using System.IO;
using UnityEngine;


public class zzTransparencyCapture
{
	
	public static Texture2D capture( Rect pRect )
	{
		Camera camera = Camera.mainCamera;
		CameraClearFlags oldClearFlags = camera.clearFlags;
		Color oldColor = camera.backgroundColor;
		camera.clearFlags = CameraClearFlags.SolidColor;
		camera.backgroundColor = Color.black;
		camera.Render();
		Texture2D textureWithBlackBackground = captureView( pRect );
		
		camera.backgroundColor = Color.white;
		camera.Render();
		Texture2D textureWithWhiteBackground = captureView( pRect );
		
		for ( int x = 0; x < textureWithWhiteBackground.width; x++ )
		{
			for ( int y = 0; y < textureWithWhiteBackground.height; y++ )
			{
				Color colorWhenBlack = textureWithBlackBackground.GetPixel( x, y );
				Color colorWhenWhite = textureWithWhiteBackground.GetPixel( x, y );
				// Pixels whose black-background reading equals Color.clear keep their
				// white-background value.
				if ( colorWhenBlack != Color.clear )
				{
					textureWithWhiteBackground.SetPixel( x, y, getColor( colorWhenBlack, colorWhenWhite ) );
				}
			}
		}
		textureWithWhiteBackground.Apply();
		Object.DestroyImmediate( textureWithBlackBackground );
		
		camera.backgroundColor = oldColor;
		camera.clearFlags = oldClearFlags;
		
		return textureWithWhiteBackground;
	}
	
	public static Texture2D captureScreenshot()
	{
		return capture( new Rect( 0, 0, Screen.width, Screen.height ) );
	}
	
	public static void captureScreenshot( string pFileName )
	{
		Texture2D texture = captureScreenshot();
		try
		{
			using ( FileStream file = new FileStream( pFileName, FileMode.Create ) )
			{
				BinaryWriter writer = new BinaryWriter( file );
				writer.Write( texture.EncodeToPNG() );
			}
		}
		finally
		{
			Object.DestroyImmediate( texture );
		}
	}
	
	
	private static Color getColor( Color pColorWhenBlack, Color pColorWhenWhite ) 
	{
		float alpha = getAlpha( pColorWhenBlack.r, pColorWhenWhite.r );
		// Example: half-opaque pure red reads r 0.5 over black and 1.0 over white, so alpha = 1 +
		// 0.5 - 1 = 0.5 and r = 0.5 / 0.5 = 1.
		return new Color( pColorWhenBlack.r / alpha, pColorWhenBlack.g / alpha, pColorWhenBlack.b / alpha, alpha );
	}
	
	
	private static float getAlpha( float pColorWhenZero, float pColorWhenOne )
	{
		return 1.0f + pColorWhenZero - pColorWhenOne;
	}
	
	
	private static Texture2D captureView( Rect pRect )
	{
		Texture2D returnValue = new Texture2D( (int)pRect.width, (int)pRect.height, TextureFormat.ARGB32, false );
		// Copies from the active render target to the texture's origin; the Rect size is truncated
		// to whole pixels.
		returnValue.ReadPixels( pRect, 0, 0, false );
		return returnValue;
	}
	
}
