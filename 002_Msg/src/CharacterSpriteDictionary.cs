/*
 * Splits a character sheet into per-state lists of UV offsets. BindNewSpriteDictionary picks the
 * layout, sets the texture, a one-cell tile scale and a zero offset on each material, then builds
 * the offset table. GetTexture hands back the list for a state. With the 4x4 layout each cell
 * covers 0.25 of the width and height, and Unity's UV origin is at the bottom-left, so offset row
 * 3 is the top row of the image.
 */
using System.Collections.Generic;
using UnityEngine;


/*
 * キャラクター画像の切り替えを管理するクラス
 * 現在アニメーション状態より、切り替わった際のOffsetの切り替えを取り扱います。
 * 外部の使用方法としては・"BindNewSpriteDictionary"で画像を指定し、GetTexture(現在の状態)を行うのみです。
 */
public class CharacterSpriteDictionary : MonoBehaviour
{
    public SpriteDictionary mainSpriteDictionary;

    public void BindNewSpriteDictionary(SpriteDictionaryTypes newType,Texture2D source,Material[] materials)
    {
        // For a 4x4 sheet this becomes 1/4, so each material's scale is (0.25, 0.25) and shows one
        // cell.
        var textureScale = 1f;
        //指定した画像のBindを行う。
        switch (newType)
        {
            case SpriteDictionaryTypes.Sprite4_x_4:
                mainSpriteDictionary = new Sprite4_x_4(source);
                textureScale /= 4f;
                break;
        }

        foreach (var material in materials)
        {
            var textureName = "_MainTex";
            material.SetTexture(textureName, source);
            material.SetTextureScale(textureName,Vector2.one * textureScale);
            // Until AutoUpdateSprite writes an offset, the zero offset shows the bottom-left cell.
            material.SetTextureOffset(textureName,Vector2.zero);
        }


        // A new layout object is created on each bind, so its table starts empty and the Add calls
        // in CreateSprite hit no duplicate keys. CreateSprite also sets isInit.
        mainSpriteDictionary.CreateSprite();
    }

    List<Vector2[]> tmp_out_texture2d_List = new List<Vector2[]>();

    /// <summary>
    /// Returns null before CreateSprite has run. Otherwise it returns the stored list itself, so a
    /// caller's changes alter the table.
    /// </summary>
    public List<Vector2> GetTexture(CharacterAnimactionStates animState)
    {
        if (!mainSpriteDictionary.isInit)
        {
            return null;
        }

        return mainSpriteDictionary.GetTexture2DsByAnimationState(animState);
    }
}
//画像の切り替わりのスプライトデータを格納するクラス
public abstract class SpriteDictionary
{
    [SerializeField] public bool isInit;
    public Texture2D _source;
    /// <summary>
    /// Despite its name, this holds texture offsets per state, not textures.
    /// </summary>
    public Dictionary<CharacterAnimactionStates, List<Vector2>> texture2dDictionary = new Dictionary<CharacterAnimactionStates, List<Vector2>>();

    public SpriteDictionary(Texture2D source)
    {
        _source = source;
    }

    public abstract void CreateSprite();

    public List<Vector2> GetTexture2DsByAnimationState(CharacterAnimactionStates animState)
    {
        // Throws KeyNotFoundException for a state with no entry.
        return texture2dDictionary[animState];
    }
}
class Sprite4_x_4 : SpriteDictionary
{
    public Sprite4_x_4(Texture2D source) : base(source)
    {
    }

    public override void CreateSprite()
    {
        var spriteSpan = 0.25f;
        var textures = new List<Vector2[]>();
        for (int i = 0; i < 4; i++)
        {
            var textureLines = new List<Vector2>();
            for (int j = 0; j < 4; j++)
            {
                // i is the row and j the column, so baseTextures[i][j] = (j * 0.25, i * 0.25). For
                // example, [2][1] is (0.25, 0.5).
                textureLines.Add(new Vector2(j * spriteSpan, i * spriteSpan));
            }

            textures.Add(textureLines.ToArray());
        }

        var baseTextures = textures.ToArray();
        textures = null;

        // Non gets an empty list, so AutoUpdateSprite leaves the offset unchanged in that state.
        texture2dDictionary.Add(CharacterAnimactionStates.Non, new List<Vector2>());
        // Every list has three frames. Most states end on their first cell (A, B, A) so the loop
        // is smooth; MovingUp and MovingDown step through three distinct cells.
        texture2dDictionary.Add(CharacterAnimactionStates.Idle, new List<Vector2>() { baseTextures[3][3], baseTextures[2][3], baseTextures[3][3] });
        texture2dDictionary.Add(CharacterAnimactionStates.MovingUp, new List<Vector2>() { baseTextures[2][0], baseTextures[2][1], baseTextures[2][2] });
        texture2dDictionary.Add(CharacterAnimactionStates.MovingDown, new List<Vector2>() { baseTextures[3][0], baseTextures[3][1], baseTextures[3][2] });
        texture2dDictionary.Add(CharacterAnimactionStates.MovingLeft, new List<Vector2>() { baseTextures[1][0], baseTextures[1][1], baseTextures[1][0] });
        texture2dDictionary.Add(CharacterAnimactionStates.MovingRight, new List<Vector2>() { baseTextures[1][2], baseTextures[1][3], baseTextures[1][2] });
        texture2dDictionary.Add(CharacterAnimactionStates.Happy, new List<Vector2>() { baseTextures[0][0], baseTextures[0][1], baseTextures[0][0] });
        texture2dDictionary.Add(CharacterAnimactionStates.Sad, new List<Vector2>() { baseTextures[0][2], baseTextures[0][3], baseTextures[0][2] });

        isInit = true;
    }
}
