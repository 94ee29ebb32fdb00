/*
 * A group element that exposes its GameObject and its selected state, and can be deselected.
 */
using UnityEngine;

public interface ISelectableGroupElement
{
    GameObject GameObject { get; }
    bool IsSelect { get; }
    void Deselect();
}
