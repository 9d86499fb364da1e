using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A row of a menu list. One instance acts as the container whose Buttons hold the rows.
/// </summary>
public abstract class MenuListButton
{
    [Serializable]
    public class ButtonInfo
    {
        public Rect backgroundRect, nameRect;
    }

    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public bool IsBought { get; set; }
    public bool IsSelected { get; set; }
    public bool IsChecked { get; set; }
    public List<MenuListButton> Buttons { get; set; }

    public Texture2D ButtonBackground { get; set; }
    public GUISkin MenuSkin { get; set; }
    public Font ButtonNameFont { get; set; }
    public ButtonInfo Info { get; set; }
    public ButtonInfo CheckedInfo { get; set; }

    /// <summary>
    /// The buttons with these Ids, in the order given.
    /// </summary>
    public List<MenuListButton> GetButtonsById(List<string> ids)
    {
        return ids.Select(id => Buttons.First(button => button.Id == id)).ToList();
    }

    public void UncheckAll()
    {
        foreach (MenuListButton button in Buttons)
        {
            button.IsChecked = false;
        }
    }

    public void UnselectAll()
    {
        foreach (MenuListButton button in Buttons)
        {
            button.IsSelected = false;
        }
    }

    public void SetChecked(MenuListButton button)
    {
        button.IsChecked = true;
    }

    public abstract void DisplayButton(float padding, bool handleTap);
}
