/*
 * Draws a vertically scrolling screen. On each OnGUI pass it notes whether the pointer dragged
 * since the last MouseDown and scrolls by the drag's delta. It then opens a scroll view sized from
 * the previous pass's content height and lets OnScrollViewGUI subscribers draw, telling them
 * whether this event is a tap. Subscribers call DisplayButtonsSeries, which adds each series'
 * height to contentHeight, and the scroll position is then clamped to that height. An open dialog
 * takes the content's place until its OK button is tapped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen whose content is drawn by OnScrollViewGUI inside a vertical scroll view, or, while a
/// dialog is open, the dialog in its place.
/// </summary>
public class MenuScreen : MonoBehaviour
{
    public delegate void MenuScreenEventHandler(bool handleTap);
    public event MenuScreenEventHandler OnScrollViewGUI;

    public Rect scrollViewRect;

    Vector2 scrollPosition;
    /// <summary>
    /// Cleared on MouseDown and set on MouseDrag, so a MouseUp that ends a drag is not taken as a
    /// tap.
    /// </summary>
    bool draggedSinceMouseDown;
    // The sum of this pass's DisplayButtonsSeries heights, in design units.
    float contentHeight;
    /// <summary>
    /// Null when no dialog is open; ShowDialog replaces any dialog already open.
    /// </summary>
    DialogInfo dialog;

    public class ButtonsSeriesInfo
    {
        public Rect buttonsPadding;
        public float labelTopPadding;
        public float labelBottomPadding;
        public Rect labelRect;
    }

    public class DialogInfo
    {
        public enum DialogButtonsType
        {
            Ok
        };

        public string title;
        public string message;
        public DialogButtonsType buttonsType;
    }

    public void ShowDialog(string title, string message, DialogInfo.DialogButtonsType buttonsType)
    {
        dialog = new DialogInfo() { title = title, message = message, buttonsType = buttonsType };
    }

    void OnGUI()
    {
        Rect viewRect = Tools.ScaleRect(scrollViewRect);
        if (dialog != null)
        {
            DisplayDialog(viewRect);
            // While a dialog is open, neither scrolling nor the subscribers run, so no row can be
            // tapped.
            return;
        }

        Event e = Event.current;
        if (e.type == EventType.MouseDown)
        {
            draggedSinceMouseDown = false;
        }
        else if (e.type == EventType.MouseDrag)
        {
            draggedSinceMouseDown = true;
            // A drag upward (negative delta) raises the scroll position and shows content further
            // down.
            scrollPosition.y -= e.delta.y;
        }
        // Only a MouseUp with no drag since its MouseDown counts as a tap; MouseDown, MouseDrag
        // and Repaint give false.
        bool handleTap = e.type == EventType.MouseUp && !draggedSinceMouseDown;

        scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition,
            new Rect(0, 0, viewRect.width, Tools.ScaleScalar(contentHeight)));
        // Reset only after the scroll view has been opened, so the view is sized from the previous
        // pass's sum. On the first pass that sum is 0.
        contentHeight = 0;
        if (OnScrollViewGUI != null)
        {
            OnScrollViewGUI(handleTap);
        }
        GUI.EndScrollView();

        // Clamped after drawing, so this pass drew at the unclamped position and the Repaint that
        // follows uses the clamped one. With content 1200 and a 740-high view at ratio 1, the
        // range is 0 to 460, so a scroll of 2000 becomes 460; content shorter than the view gives
        // 0.
        scrollPosition.y = Math.Max(0, Math.Min(scrollPosition.y, Tools.ScaleScalar(contentHeight) - viewRect.height));
    }

    void DisplayDialog(Rect viewRect)
    {
        GUI.BeginGroup(viewRect);
        GUI.Label(Tools.ScaleRect(new Rect(20, 40, 600, 60)), dialog.title);
        GUI.Label(Tools.ScaleRect(new Rect(20, 120, 600, 100)), dialog.message);
        if (dialog.buttonsType == DialogInfo.DialogButtonsType.Ok
            && AudioController.ButtonSound(Tools.ScaleRect(new Rect(220, 260, 200, 70)), "OK"))
        {
            // Clearing the dialog lets the next pass draw the content again.
            dialog = null;
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Draws the title, then each button below it, and returns the series' height in design units.
    /// </summary>
    public float DisplayButtonsSeries(string title, List<MenuListButton> buttons, ButtonsSeriesInfo info, bool handleTap)
    {
        // padding is a running y in design units. With labelRect y 0 and height 40 and both label
        // paddings 10, the label sits at 10 and the first button at 60.
        float padding = info.labelTopPadding + info.labelRect.y;
        GUI.Label(Tools.ScaledRect(info.labelRect.x, padding, info.labelRect.width, info.labelRect.height, false, false), title);
        padding += info.labelRect.height + info.labelBottomPadding;

        foreach (MenuListButton button in buttons)
        {
            button.DisplayButton(padding, handleTap);
            // The height is read after DisplayButton, so a row checked by this tap already takes
            // its checked height when placing the rows below it.
            padding += (button.IsChecked ? button.CheckedInfo : button.Info).backgroundRect.height + info.buttonsPadding.height;
        }
        // contentHeight adds the whole series, labelRect.y included.
        contentHeight += padding;
        return padding;
    }
}
