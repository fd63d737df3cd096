namespace Spine {
	///<summary>Determines how images are blended with existing pixels when drawn.</summary>
	public enum BlendMode {
		/// <summary>
		/// Normal draws over the existing pixels; the others combine with them.
		/// </summary>
		normal,

		additive,

		multiply,

		screen
	}

	///<summary>Controls the miplevel and interpolation used when sampling a texture.</summary>
	public enum TextureFilter {
		/// <summary>
		/// The MipMap variants apply only to textures that have mip levels.
		/// </summary>
		Nearest, Linear, MipMap, MipMapNearestNearest, MipMapLinearNearest, MipMapNearestLinear, MipMapLinearLinear
	}

	///<summary>Controls how a texture is sampled when the coords are outside the 0-1 range.</summary>
	public enum TextureWrap {
		MirroredRepeat, ClampToEdge, Repeat
	}

	///<summary>Specifies the texture format of a texture or region within an atlas page.</summary>
	public enum Format {
		/// <summary>
		/// Channel layouts for textures or regions within an atlas page.
		/// </summary>
		Alpha,
		Intensity,
		LuminanceAlpha,
		RGB565,
		RGBA4444,
		RGB888,
		RGBA8888
	}
}
