/*
 * Contract for components that react to a button click through OnClick.
 */
using UnityEngine;

public interface IButtonOnClick
{
    void OnClick();
}
