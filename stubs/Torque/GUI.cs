// Stand-in for Torque X (GarageGames.Torque.GUI): not the real engine. Controls are kept as a tree
// and nothing is drawn: the canvas prints the content control's name and bitmap, and its visible
// children, to standard output, and a scene view adds its visible scene objects.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GarageGames.Torque.GUI
{
    public interface IGUIScreen
    {
        void OnMainScreenWake(GUIControl mainGUI);
    }

    public enum TextAlignment
    {
        JustifyCenter
    }

    public static class CustomColor
    {
        public const int ColorBase = 0;
    }

    public class GUIStyle
    {
    }

    public class GUIBitmapStyle : GUIStyle
    {
        public bool SizeToBitmap { get; set; }
        public bool PreserveAspectRatio { get; set; }
    }

    public class GUITextStyle : GUIStyle
    {
        private readonly Color[] _textColor = new Color[1];

        public string FontType { get; set; }
        public bool SizeToText { get; set; }
        public TextAlignment Alignment { get; set; }
        public bool PreserveAspectRatio { get; set; }

        public Color[] TextColor
        {
            get { return _textColor; }
        }
    }

    public class GUIControl : TorqueObject
    {
        private readonly List<GUIControl> _children = new List<GUIControl>();
        private readonly InputMap _inputMap = new InputMap();
        private GUIControl _folder;

        public GUIControl()
        {
            Visible = true;
        }

        public GUIStyle Style { get; set; }

        public Vector2 Position { get; set; }

        public Vector2 Size { get; set; }

        public bool Visible { get; set; }

        public InputMap InputMap
        {
            get { return _inputMap; }
        }

        /// <summary>
        /// The parent control; setting it adds this control to the parent's children.
        /// </summary>
        public GUIControl Folder
        {
            get { return _folder; }
            set
            {
                if (_folder != null)
                    _folder._children.Remove(this);
                _folder = value;
                if (_folder != null)
                    _folder._children.Add(this);
            }
        }

        /// <summary>
        /// Prints a line for each visible child, and then its own children.
        /// </summary>
        public virtual void OnRender(Vector2 offset, RectangleF updateRect)
        {
            foreach (GUIControl child in _children.ToArray())
            {
                if (!child.Visible)
                    continue;
                string line = child._Describe();
                if (line != null)
                    Console.WriteLine("  " + line);
                child.OnRender(offset + child.Position, updateRect);
            }
        }

        internal virtual string _Describe()
        {
            return null;
        }
    }

    public class GUIBitmap : GUIControl
    {
        public string Bitmap { get; set; }

        internal override string _Describe()
        {
            return Bitmap;
        }
    }

    public class GUIText : GUIControl
    {
        public string Text { get; set; }

        internal override string _Describe()
        {
            return Text;
        }
    }

    public class GUISceneview : GUIControl
    {
        /// <summary>
        /// After the children, a line for each registered visible scene object.
        /// </summary>
        public override void OnRender(Vector2 offset, RectangleF updateRect)
        {
            base.OnRender(offset, updateRect);
            foreach (TorqueObject obj in TorqueObjectDatabase.Instance.Objects)
            {
                T2DSceneObject sceneObject = obj as T2DSceneObject;
                if (sceneObject != null && !sceneObject.IsTemplate && sceneObject.Visible)
                    Console.WriteLine("  " + sceneObject._Describe());
            }
        }
    }

    public class GUICanvas : GUIControl
    {
        public static GUICanvas Instance { get; private set; }

        internal static void _Reset()
        {
            Instance = new GUICanvas();
        }

        public GUIControl ContentControl { get; private set; }

        public void SetContentControl(GUIControl control)
        {
            ContentControl = control;
            IGUIScreen screen = control as IGUIScreen;
            if (screen != null)
                screen.OnMainScreenWake(control);
        }

        /// <summary>
        /// Prints the screen: the content control's name and bitmap, then what its OnRender shows.
        /// </summary>
        internal void _RenderScreen()
        {
            if (ContentControl == null)
                return;
            GUIBitmap bitmap = ContentControl as GUIBitmap;
            Console.WriteLine("[" + ContentControl.Name + "]" + (bitmap != null && bitmap.Bitmap != null ? " " + bitmap.Bitmap : ""));
            ContentControl.OnRender(ContentControl.Position, new RectangleF(0, 0, 1280, 720));
        }
    }
}
