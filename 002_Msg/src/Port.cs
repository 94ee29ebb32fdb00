/*
 * Holds a random id and secret for a cloud account, stored with a salted MD5 check string, plus a
 * component that recolors child mesh materials. CloudCabinetAccount either generates values from a
 * cryptographic random generator or parses the colon-separated string that SerializeString writes,
 * throwing when the field count or the recomputed hash does not match. ColorChanger marks itself
 * dirty when Color changes and applies the color on the next Update or OnPreRender.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

#pragma warning disable

public class CloudCabinetAccount
{
    private const string salt_ = "SALT_PLACEHOLDER";
    public int CloudCabinetId { get; private set; }
    public string CloudCabinetSecret { get; private set; }

    public CloudCabinetAccount()
    {
        RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
        var bytes = new byte[4];
        provider.GetBytes(bytes);
        // Masking off the sign bit keeps the id between 0 and 2147483647.
        CloudCabinetId = BitConverter.ToInt32(bytes, 0) & 0x7fffffff;
        provider.GetBytes(bytes);
        // The secret is four more random bytes in Base64, which is always eight characters.
        CloudCabinetSecret = Convert.ToBase64String(bytes);
    }

    public CloudCabinetAccount(string src)
    {
        DeserializeString(src);
    }

    public string SerializeString()
    {
        var hashed = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(salt_ + CloudCabinetId.ToString() + CloudCabinetSecret)));
        return string.Format("1:{0}:{1}:{2}", CloudCabinetId, CloudCabinetSecret, hashed);
    }

    public void DeserializeString(string src)
    {
        // The leading version field is not checked; int.Parse throws if the id field is not
        // numeric.
        var splitted = src.Split(':');
        if (splitted.Length != 4)
        {
            throw new Exception("Invalid cloud cabinet format");
        }
        CloudCabinetId = int.Parse(splitted[1]);
        CloudCabinetSecret = splitted[2];

        var mahashsed = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(salt_ + CloudCabinetId.ToString() + CloudCabinetSecret)));
        if(mahashsed != splitted[3])
        {
            throw new Exception("Hash incorrect!");
        }
    }
}

/// <summary>
/// モデルを無条件で指定した色に変更する
/// </summary>
public class ColorChanger : MonoBehaviour
{
    [SerializeField]
    private Color color_ = Color.white;

    private bool dirty = true;

    public Color Color
    {
        set
        {
            // Setting the same color again does not trigger a reapply.
            if (value != color_)
            {
                color_ = value;
                dirty = true;
            }
        }

        get { return color_; }
    }

    void Update()
    {
        OnPreRender();
    }

    void OnPreRender()
    {
        if (!dirty)
        {
            return;
        }
        dirty = false;

        // Renderers are looked up each time the color is applied, so children added later get the
        // color only after the next change.
        MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
        if (renderers.Length == 0)
        {
            return;
        }
        foreach (MeshRenderer renderer in renderers)
        {
            // In Unity, reading renderer.material gives that renderer its own material instance,
            // so shared materials are not tinted.
            renderer.material.color = color_;
        }
    }
}
