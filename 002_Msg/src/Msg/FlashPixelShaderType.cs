/*
 * Pixel shader kinds, numbered from 0 in declared order; PixelShaderTypeNum is 10, the count of
 * kinds before it.
 */
namespace Msg
{
	public enum FlashPixelShaderType
	{
		PixelShaderTypePolygon,
		PixelShaderTypeTexture,
		PixelShaderTypeGrayScaleTexture,
		PixelShaderTypeRenderTarget,
		PixelShaderTypeGrayScaleRenderTarget,
		PixelShaderTypeMask,
		PixelShaderTypeBinaryTexture,
		PixelShaderTypeBinaryTextureRenterTarget,
		PixelShaderTypeBinaryTextureMul,
		PixelShaderTypeBinaryTextureMulRenterTarget,
		PixelShaderTypeNum
	}
}
