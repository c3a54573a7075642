using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;



namespace XnaAssignments
{
    public class XnaAssignmentBase : Microsoft.Xna.Framework.Game
    {
        //====== Variables+ (cont.) =============================================================

        private class CButtonClick
        {
            private bool m_ButtonPressed;
            private bool m_EventValid;
            public CButtonClick()
            {
                m_ButtonPressed = false;
                m_EventValid = false;
            }

            //method used to detect button clicks
            public void SetButtonEvent(ButtonState aButton)
            {
                // True only on the first poll that sees the button pressed after a poll that saw
                // it released. Holding it down sets this once, not every poll.
                m_EventValid = ((aButton == ButtonState.Pressed) && (!m_ButtonPressed));
                m_ButtonPressed = (aButton == ButtonState.Pressed);
            }

            //if button was clicked then return true
            public bool ButtonHasClicked()
            {
                // Reading clears the event, so a second call before the next poll returns false.
                // The result is also false if the button was released again by the latest poll.
                bool result = m_EventValid;
                m_EventValid = false;
                return (result && m_ButtonPressed);
            }
        }

        //Gamepad is constructed to use Xbox and PC controls(arrow keys)
        public class MyGamePadStruct
        {
            public MyButtons Buttons;
            public MyPadDPad Dpad;
            public MyGamePadThumbSticks ThumbSticks;
            public MyGamePadTriggers Triggers;
            public float m_VibrationA;
            public float m_VibrationB;

            private CButtonClick aButton;
            private CButtonClick bButton;
            private CButtonClick xButton;
            private CButtonClick yButton;
            private CButtonClick startButton;
            private CButtonClick backButton;
                /// <summary>
                /// Every click tracker starts released, so a button already held at startup is not
                /// counted as a click.
                /// </summary>
                public MyGamePadStruct(float v)
            {
                m_VibrationA = v;
                m_VibrationB = v;
                Buttons = new MyButtons();
                Dpad = new MyPadDPad();
                ThumbSticks = new MyGamePadThumbSticks();
                Triggers = new MyGamePadTriggers();
                //Created a new class which will be used for button clicks
                 aButton = new CButtonClick();
                 bButton = new CButtonClick();
                 xButton = new CButtonClick();
                 yButton = new CButtonClick();
                 startButton = new CButtonClick();
                 backButton = new CButtonClick();
            }

             //passes the button state to the method that detects
            public void UpdateButtonClick()
            {
                    aButton.SetButtonEvent(Buttons.A);
                    bButton.SetButtonEvent(Buttons.B);
                    xButton.SetButtonEvent(Buttons.X);
                    yButton.SetButtonEvent(Buttons.Y);
                    startButton.SetButtonEvent(Buttons.Start);
                    backButton.SetButtonEvent(Buttons.Back);
            }

            //methods that passes the click events to the class methods
            public bool ButtonAClicked() 
            {
                    return aButton.ButtonHasClicked();
            }

            public bool ButtonBClicked()
            {
                return bButton.ButtonHasClicked();
            }

            public bool ButtonXClicked()
            {
                return xButton.ButtonHasClicked();
            }

            public bool ButtonYClicked()
            {
                return yButton.ButtonHasClicked();
            }

            public bool ButtonStartClicked()
            {
                return startButton.ButtonHasClicked();
            }

            public bool ButtonBackClicked()
            {
                return backButton.ButtonHasClicked();
            }
        }

        //====== Constants ===========================================================
        private const int MAX_WIDTH = 1920;
        private const int MAX_HEIGHT = 1080;
        private const float UseAspectRatio = (float)MAX_WIDTH / MAX_HEIGHT;

        //graphics update rate
        private const double UPDATE_PERIOD = 25;

        //constants used to draw the string for labels and echo
        private const float InitFontSpace = 10;
        private const float FontHeight = 16;
        private const float FontWidth = 10.3f;


        private const float DrawViewTop = 0;
        private const float DrawViewLeft = 0;

        //constants for vector2 details
        private const int NUM_CIRCLE_POINTS = 37;
        private const int NUM_RECTANGLE_POINTS = 4;
        //======End Constants ===========================================================

        //====== Variables+ =============================================================
        private static XnaAssignmentBase sm_GraphicsAccess;
        private int AppWindowWidth; private int AppWindowHeight;
        private float BottomFontY;
        private float DrawViewWidth; private float DrawViewHeight;

        //XNA handles to where to draw to the display
        private Viewport m_DrawViewport;

        //varaibles that are used to set the world width size
        private Vector2 m_WorldMin;
        private Vector2 m_WorldMax;
        private Vector2 RequestedWorldMin;
        private float RequestedWorldWidth;
        //XNA device manager and access to facic MS effects
        private GraphicsDeviceManager m_GraphicsManager;
        private GraphicsDeviceManager GraphicsManager { get { return m_GraphicsManager; } }
        private BasicEffect m_BasicEffect;
        //texture table to store loaded textures
        private TextureTable m_TexTable;

        //sink window background, could be null if not specified
        private Color m_BackgroundColor;
        private string m_BackgroundTexture;

        //Fonts and text for labels and value 
        private SpriteFont m_LabelFont;
        private SpriteFont m_EchoFont;
        private SpriteBatch m_DrawFont;
        private Color m_LabelColor;
        private Color m_EchoColor;
        private string m_TopStatus;
        private string m_BottomStatus;

        //timer for update
        private double m_LastTimeStamp;

        //Vertices for Ball and Rectangle
        private static VertexPositionColorTexture[] mCircleVertices;
        private static VertexPositionColorTexture[] mRecVertex;
        //fan triangles as a list: triangle i is (0, i+1, i+2)
        private static short[] mFanIndices;

        //gamepad inside of base
        private static MyGamePadStruct m_MyGamePad = new MyGamePadStruct(0);
        public static void SetGamePadVibration(PlayerIndex index, float a, float b)
        {
            m_MyGamePad.m_VibrationA = a;
            m_MyGamePad.m_VibrationB = b;
        }

        //members for GamePad structure
        public struct MyButtons
        {
            public ButtonState A;
            public ButtonState B;
            public ButtonState Back;
            public ButtonState LeftShoulder;
            public ButtonState LeftStick;
            public ButtonState RightShoulder;
            public ButtonState RightStick;
            public ButtonState Start;
            public ButtonState X;
            public ButtonState Y;
        }

        public struct MyGamePadTriggers
        {
            public float Left;
            public float Right;
        }
        public struct MyPadDPad
        {
            public ButtonState Down;
            public ButtonState Left;
            public ButtonState Right;
            public ButtonState Up;
        }

        public struct MyGamePadThumbSticks
        {
            public Vector2 Left;
            public Vector2 Right;
        }

        //Variable GamePad from structureMyGamePadState
        public static MyGamePadStruct GamePad { get { return m_MyGamePad; } }

        //Fetching user-input state from PC/XBox360 combination
        private static void UpdateGamePadState()
        {
            GamePadState state = Microsoft.Xna.Framework.Input.GamePad.GetState(PlayerIndex.One);

            // Vibration is sent to the controller only while it is connected; with no controller
            // the stored strengths are kept but not applied.
            if (state.IsConnected)
            {
                //update Buttons using XNA Gamepad
                m_MyGamePad.Buttons.A = state.Buttons.A;
                m_MyGamePad.Buttons.B = state.Buttons.B;
                m_MyGamePad.Buttons.X = state.Buttons.X;
                m_MyGamePad.Buttons.Y = state.Buttons.Y;
                m_MyGamePad.Buttons.Back = state.Buttons.Back;
                m_MyGamePad.Buttons.Start = state.Buttons.Start;
                m_MyGamePad.Buttons.LeftShoulder = state.Buttons.LeftShoulder;
                m_MyGamePad.Buttons.RightShoulder = state.Buttons.RightShoulder;
                m_MyGamePad.Buttons.LeftStick = state.Buttons.LeftStick;
                m_MyGamePad.Buttons.RightStick = state.Buttons.RightStick;

                //update DPad using XNA Gamepad
                m_MyGamePad.Dpad.Up = state.DPad.Up;
                m_MyGamePad.Dpad.Down = state.DPad.Down;
                m_MyGamePad.Dpad.Left = state.DPad.Left;
                m_MyGamePad.Dpad.Right = state.DPad.Right;

                //update ThumbSticks using XNA Gamepad
                m_MyGamePad.ThumbSticks.Left = state.ThumbSticks.Left;
                m_MyGamePad.ThumbSticks.Right = state.ThumbSticks.Right;

                //update Triggers using XNA Gamepad
                m_MyGamePad.Triggers.Left = state.Triggers.Left;
                m_MyGamePad.Triggers.Right = state.Triggers.Right;

                Microsoft.Xna.Framework.Input.GamePad.SetVibration(PlayerIndex.One, m_MyGamePad.m_VibrationA, m_MyGamePad.m_VibrationB);
            }
            else
            {
                //no connected controller device so we clear the bit field
                m_MyGamePad.Buttons.A = ButtonState.Released;
                m_MyGamePad.Buttons.B = ButtonState.Released;
                m_MyGamePad.Buttons.X = ButtonState.Released;
                m_MyGamePad.Buttons.Y = ButtonState.Released;
                m_MyGamePad.Buttons.Back = ButtonState.Released;
                m_MyGamePad.Buttons.Start = ButtonState.Released;
                m_MyGamePad.Buttons.LeftShoulder = ButtonState.Released;
                m_MyGamePad.Buttons.RightShoulder = ButtonState.Released;
                m_MyGamePad.Buttons.LeftStick = ButtonState.Released;
                m_MyGamePad.Buttons.RightStick = ButtonState.Released;

                m_MyGamePad.Dpad.Up = ButtonState.Released;
                m_MyGamePad.Dpad.Down = ButtonState.Released;
                m_MyGamePad.Dpad.Left = ButtonState.Released;
                m_MyGamePad.Dpad.Right = ButtonState.Released;

                m_MyGamePad.ThumbSticks.Left = new Vector2(0, 0);
                m_MyGamePad.ThumbSticks.Right = new Vector2(0, 0);

                m_MyGamePad.Triggers.Left = 0;
                m_MyGamePad.Triggers.Right = 0;
            }

            // Mapping PC Keyboard buttons onto the GamePad
            if (m_MyGamePad.Buttons.A == ButtonState.Released)
            {
                m_MyGamePad.Buttons.A = Keyboard.GetState().IsKeyDown(Keys.A) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.B == ButtonState.Released)
            {
                m_MyGamePad.Buttons.B = Keyboard.GetState().IsKeyDown(Keys.B) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.X == ButtonState.Released)
            {
                m_MyGamePad.Buttons.X = Keyboard.GetState().IsKeyDown(Keys.X) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.Y == ButtonState.Released)
            {
                m_MyGamePad.Buttons.Y = Keyboard.GetState().IsKeyDown(Keys.Y) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.Back == ButtonState.Released)
            {
                m_MyGamePad.Buttons.Back = Keyboard.GetState().IsKeyDown(Keys.Q) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.Start == ButtonState.Released)
            {
                m_MyGamePad.Buttons.Start = Keyboard.GetState().IsKeyDown(Keys.W) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.LeftShoulder == ButtonState.Released)
            {
                m_MyGamePad.Buttons.LeftShoulder = Keyboard.GetState().IsKeyDown(Keys.T) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.RightShoulder == ButtonState.Released)
            {
                m_MyGamePad.Buttons.RightShoulder = Keyboard.GetState().IsKeyDown(Keys.U) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.LeftStick == ButtonState.Released)
            {
                m_MyGamePad.Buttons.LeftStick = Keyboard.GetState().IsKeyDown(Keys.N) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Buttons.RightStick == ButtonState.Released)
            {
                m_MyGamePad.Buttons.RightStick = Keyboard.GetState().IsKeyDown(Keys.L) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Dpad.Up == ButtonState.Released)
            {
                m_MyGamePad.Dpad.Up = Keyboard.GetState().IsKeyDown(Keys.R) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Dpad.Down == ButtonState.Released)
            {
                m_MyGamePad.Dpad.Down = Keyboard.GetState().IsKeyDown(Keys.C) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Dpad.Left == ButtonState.Released)
            {
                m_MyGamePad.Dpad.Left = Keyboard.GetState().IsKeyDown(Keys.D) ? ButtonState.Pressed : ButtonState.Released;
            }

            if (m_MyGamePad.Dpad.Right == ButtonState.Released)
            {
                m_MyGamePad.Dpad.Right = Keyboard.GetState().IsKeyDown(Keys.F) ? ButtonState.Pressed : ButtonState.Released;
            }

            // The keyboard stands in for the left stick only when the stick reads exactly zero.
            // Opposite arrows cancel to 0, and a diagonal gives (0.75, 0.75), not a unit-length
            // vector.
            if (m_MyGamePad.ThumbSticks.Left.X == 0 && m_MyGamePad.ThumbSticks.Left.Y == 0)
            {
                Vector2 tVector = new Vector2();
                tVector.X = Keyboard.GetState().IsKeyDown(Keys.Right) ? 0.75f : 0;
                tVector.X -= Keyboard.GetState().IsKeyDown(Keys.Left) ? 0.75f : 0;
                tVector.Y = Keyboard.GetState().IsKeyDown(Keys.Up) ? 0.75f : 0;
                tVector.Y -= Keyboard.GetState().IsKeyDown(Keys.Down) ? 0.75f : 0;

                m_MyGamePad.ThumbSticks.Left = tVector;
            }

            if (m_MyGamePad.ThumbSticks.Right.X == 0 && m_MyGamePad.ThumbSticks.Right.Y == 0)
            {
                Vector2 tVector2 = new Vector2();
                tVector2.X = Keyboard.GetState().IsKeyDown(Keys.K) ? 0.75f : 0;
                tVector2.X -= Keyboard.GetState().IsKeyDown(Keys.J) ? 0.75f : 0;
                tVector2.Y = Keyboard.GetState().IsKeyDown(Keys.I) ? 0.75f : 0;
                tVector2.Y -= Keyboard.GetState().IsKeyDown(Keys.M) ? 0.75f : 0;
                m_MyGamePad.ThumbSticks.Right = tVector2;
            }

            // Triggers from the keyboard are fixed at half pressure, 0.5, never the full 1.0 a
            // controller can report.
            if (m_MyGamePad.Triggers.Left == 0)
            {
                m_MyGamePad.Triggers.Left = Keyboard.GetState().IsKeyDown(Keys.RightAlt) ? 0.5f : 0;
            }

            if (m_MyGamePad.Triggers.Right == 0)
            {
                m_MyGamePad.Triggers.Right = Keyboard.GetState().IsKeyDown(Keys.RightControl) ? 0.5f : 0;
            }
            //must update button clikc state each time we detect button state here
            m_MyGamePad.UpdateButtonClick();
        }
        //====== End Variables+ =============================================================
        // ***************************************************************************************
        // Constructor & Initializations
        //

        #region Constructor/Initialization
        public XnaAssignmentBase(Vector2 worldMin, float worldWidth)
        {
            this.m_GraphicsManager = new GraphicsDeviceManager(this);
            RequestedWorldMin = worldMin;
            RequestedWorldWidth = worldWidth;
            m_WorldMax = new Vector2(-1, -1);
            m_WorldMax = new Vector2(-1, -1);
            m_TexTable = new TextureTable(Content);
            m_BackgroundColor = Color.CornflowerBlue;
            m_BackgroundTexture = null;

            // Only one instance is remembered, the last one built. The static drawing, status and
            // world helpers all act on it, so they need an instance to exist first.
            sm_GraphicsAccess = this;

            m_LabelColor = Color.Red;
            m_EchoColor = Color.Black;
            m_LabelFont = null;
            m_EchoFont = null;
            m_DrawFont = null;
            m_TopStatus = null;
            m_BottomStatus = null;

            //timer for the update period
            m_LastTimeStamp = 0;
        }

        // Called when graphics resources need to be loaded.
        protected override void LoadContent()
        {
            base.LoadContent();
        }

        // Called when the game ends: the textures, then the sound banks and engine, are released.
        protected override void UnloadContent()
        {
            DisposeTextures();
            SoundManager.Shutdown();
            base.UnloadContent();
        }

        // Called to set up the window, the world coordinates and the effects.
        protected override void Initialize()
        {
            // resolution setup
            AppWindowWidth = m_GraphicsManager.GraphicsDevice.DisplayMode.Width;
            AppWindowHeight = m_GraphicsManager.GraphicsDevice.DisplayMode.Height;

            // The window is 95% of the display width, capped at 1920, and its height comes from a
            // fixed 16:9 ratio. For example, a 1280-wide display gives 1216 x 684, since 1216 /
            // 1.7778 + 0.5 rounds down to 684.
            AppWindowWidth = (int)(AppWindowWidth * 0.95f);
            if (AppWindowWidth > MAX_WIDTH) AppWindowWidth = MAX_WIDTH;
            AppWindowHeight = (int)(AppWindowWidth / UseAspectRatio + 0.5f);
            // The bottom status line is placed 25 pixels above the window's bottom edge.
            BottomFontY = AppWindowHeight - 25;

            DrawViewHeight = AppWindowHeight; DrawViewWidth = AppWindowWidth;
            float xToYRatio = DrawViewHeight / DrawViewWidth;

            m_WorldMin = RequestedWorldMin;
            // World height follows the window's shape, so world units are square on screen. A
            // world width of 100 with a 16:9 window gives a world height of 56.25.
            m_WorldMax = new Vector2(m_WorldMin.X + RequestedWorldWidth,
                                    m_WorldMin.Y + xToYRatio * RequestedWorldWidth);

            m_GraphicsManager.PreferredBackBufferWidth = AppWindowWidth;
            m_GraphicsManager.PreferredBackBufferHeight = AppWindowHeight;
            m_GraphicsManager.PreferMultiSampling = true;
            m_GraphicsManager.ApplyChanges();

            m_DrawViewport = new Viewport();
            m_DrawViewport.X = 0; m_DrawViewport.Y = 0;
            m_DrawViewport.Width = (int)DrawViewWidth;
            m_DrawViewport.Height = (int)DrawViewHeight;

            // With the depth buffer off, draw order alone decides what is on top. Later draws
            // cover earlier ones.
            GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.None;
            // No culling, so shapes show whether their vertices wind clockwise or
            // counter-clockwise. Solid fill.
            GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            // Alpha blending: SourceAlpha, InverseSourceAlpha, Add.
            GraphicsManager.GraphicsDevice.BlendState = BlendState.NonPremultiplied;

            m_BasicEffect = new BasicEffect(m_GraphicsManager.GraphicsDevice);
            m_BasicEffect.VertexColorEnabled = true;
            m_BasicEffect.LightingEnabled = false;

            Vector2 worldSize = m_WorldMax - m_WorldMin;
            // The view maps the world box onto clip space in three steps. It moves WorldMin to the
            // origin, scales the size to 2 units, then shifts by -1. With min (0,0) and width 100,
            // x=50 maps to 0, the centre of the screen.
            Matrix t = Matrix.CreateTranslation(-m_WorldMin.X, -m_WorldMin.Y, 0);
            Matrix s = Matrix.CreateScale(2.0f / worldSize.X, 2.0f / worldSize.Y, 1);
            Matrix t2 = Matrix.CreateTranslation(-1, -1, 0);
            m_BasicEffect.View = t * s * t2;
            m_BasicEffect.World = Matrix.Identity;
            // Projection stays identity because the view already produces clip-space coordinates.
            m_BasicEffect.Projection = Matrix.Identity;
            m_BasicEffect.CurrentTechnique.Passes[0].Apply();

            //sound initialize
            SoundManager.Initialize();

            // The shape vertices must exist before InitializeWorld runs, in case a subclass draws
            // or sets up shapes there.
            InitializeCircle();
            InitializeRectangle();
            InitializeWorld();
        }

        // Called when the frame needs to be drawn.
        protected override void Draw(GameTime gameTime)
        {
            //graphics redraw is batched together here
            base.Draw(gameTime);
            LocalDraw();
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            //here we poll the user for input and update the screen
            // Input polling and UpdateWorld run at most once every 25 ms, about 40 times a second,
            // however fast frames come. The time stamp is set before the work, so the period is
            // measured from start to start.
            if ((gameTime.TotalGameTime.TotalMilliseconds - m_LastTimeStamp) > UPDATE_PERIOD)
            {
                m_LastTimeStamp = gameTime.TotalGameTime.TotalMilliseconds;
                UpdateGamePadState();
                UpdateWorld();
            }

            SoundManager.Update();
        }
        #endregion
        // ***************************************************************************************
        // Drawing: Call Abstract Member functions to do actual work (XForm and Blit)
        //

        //batching together sprites and font into one paice
        private void LocalDraw()
        {
            // clear the new frame
            GraphicsManager.GraphicsDevice.Viewport = m_DrawViewport;
            GraphicsManager.GraphicsDevice.Clear(m_BackgroundColor);

            //drawing the rectangle polygon
            if (m_BackgroundTexture != null)
            {
                Vector2 worldSize = m_WorldMax - m_WorldMin;
                float cy = m_WorldMin.Y + (worldSize.Y / 2.0f);
                Vector2 pos1 = new Vector2(m_WorldMin.X, cy);
                Vector2 pos2 = new Vector2(m_WorldMax.X, cy);
                DrawRectangle(pos1, pos2, worldSize.Y, m_BackgroundColor, m_BackgroundColor, m_BackgroundTexture);
            }

            //method called to draw graphics to the screen
            DrawWorld();
            // The status text is drawn after the shapes, by the sprite batch's own effect, so it
            // lies over them.


            //loading the font
            LoadFont();
            if (sm_GraphicsAccess.m_LabelFont != null)
            {
                //font is drawn here
                // The batch leaves its states on the device: the shapes' own, for the next frame.
                m_DrawFont.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, DepthStencilState.None, RasterizerState.CullNone);

                //lables the top and bottom echo font to say status for the label
                if (m_TopStatus != null)
                {
                    m_DrawFont.DrawString(m_LabelFont, "Status:", new Vector2(0 + InitFontSpace, 0), m_LabelColor);
                    // The value is shifted right by 7 * FontWidth, about 72 pixels, to clear the
                    // seven characters of "Status:".
                    m_DrawFont.DrawString(m_EchoFont, m_TopStatus, new Vector2(0 + InitFontSpace + 7 * FontWidth, 0), sm_GraphicsAccess.m_EchoColor);
                }

                //lables the top and bottom echo font to say status for the label
                if (m_BottomStatus != null)
                {
                    m_DrawFont.DrawString(m_LabelFont, "Status:", new Vector2(0 + InitFontSpace, BottomFontY), m_LabelColor);
                    m_DrawFont.DrawString(m_EchoFont, m_BottomStatus, new Vector2(0 + InitFontSpace + 7 * FontWidth, BottomFontY), m_EchoColor);
                }
                m_DrawFont.End();
            }
        }

        //loads font
        private void LoadFont()
        {
            if (m_DrawFont == null)
            {
                m_DrawFont = new SpriteBatch(GraphicsManager.GraphicsDevice);
                string contentPath = "Resources/Fonts/Arial";
                string contentFolderPath = "Content/Resources/Fonts/Arial";
                string path = null;
                // The font is looked up relative to the content root first, and the path with the
                // "Content/" prefix is used otherwise.
                if (File.Exists(contentPath + ".xnb"))
                {
                    path = contentPath;
                }
                else
                {
                    path = contentFolderPath;
                }

                m_LabelFont = sm_GraphicsAccess.Content.Load<SpriteFont>(path);
                m_EchoFont = sm_GraphicsAccess.Content.Load<SpriteFont>(path);
            }
        }

        //results in texture to be colored by vertex color if name is null.
        //Otherwise the texture will be loaded if name is not in the table.
        //if the texture cannot be found the vertex colors are used instead
        private void EnableTexture(string name)
        {
            if (name == null)
            {
                DisableTexture();
            }
            else
            {
                Texture2D tex2D = m_TexTable.FindTexture(name);
                // A texture is loaded only on first use, then reused from the table.
                if (tex2D == null)
                {
                    m_TexTable.LoadTexture(name);
                    tex2D = m_TexTable.FindTexture(name);
                }

                if (tex2D != null)
                {
                    m_BasicEffect.Texture = tex2D;
                    m_BasicEffect.TextureEnabled = true;
                    m_BasicEffect.VertexColorEnabled = false;
                }
                else DisableTexture();
            }

            // program changes to XForm and Shader Var
            m_BasicEffect.CurrentTechnique.Passes[0].Apply();
        }


        //colors by the vertex color when no texture is used
        private void DisableTexture()
        {
            m_BasicEffect.Texture = null;
            m_BasicEffect.TextureEnabled = false;
            m_BasicEffect.VertexColorEnabled = true;
            m_BasicEffect.CurrentTechnique.Passes[0].Apply();
        }
        //structures used for rotation, translation, and more
        private void SetWorldXform(Vector2 scale, float rotateInDegree, Vector2 translate, Vector2 pivot)
        {
            Matrix t = Matrix.CreateTranslation(-pivot.X, -pivot.Y, 0);
            Matrix t2 = Matrix.CreateTranslation(translate.X + pivot.X, translate.Y + pivot.Y, 0);

            Matrix s;
            // The angle is in degrees, converted here. Positive angles turn counter-clockwise in
            // world space.
            Matrix r = Matrix.CreateRotationZ((float)(rotateInDegree * (Math.PI / 180.0)));
            s = Matrix.CreateScale(scale.X, scale.Y, 1);
            m_BasicEffect.World = t * s * r * t2;
            m_BasicEffect.CurrentTechnique.Passes[0].Apply();
        }

        // restores the world transform to identity
        private void RestoreWorldXform()
        {
            m_BasicEffect.World = Matrix.Identity;
            m_BasicEffect.CurrentTechnique.Passes[0].Apply();
        }

        //disposes the content manager and the textures it has loaded
        private void DisposeTextures()
        {
            Content.Dispose();
        }

        private void SetXform(Vector2 scale, float rotateInDegree, Vector2 translate)
        {
            SetWorldXform(scale, rotateInDegree, translate, new Vector2(0, 0));
        }

        //draws the circle's height width and position + changes the color the 
        //different sides of the circle
        private static void InitializeCircle()
        {
            // The steps come out about 9.73 degrees apart, since 360 / 37 = 9.73.
            float delta = 360.0f / NUM_CIRCLE_POINTS * (float)(Math.PI / 180.0f);

            // There are 39 vertices: the centre, the 37 rim points, and a copy of the first rim
            // point. The copy closes the fan, so 37 triangles cover the full circle.
            mCircleVertices = new VertexPositionColorTexture[NUM_CIRCLE_POINTS + 2];
            mCircleVertices[0].Position = new Vector3(0, 0, 0);
            mCircleVertices[0].Color = Color.Cyan;
            mCircleVertices[0].TextureCoordinate = new Vector2(0.5f, 0.5f);
            for (int i = 0; i < NUM_CIRCLE_POINTS; i++)
            {
                // The rim starts at (0,1), the top, and steps clockwise. It is a unit circle, so
                // the radius comes only from the scale in DrawCircle.
                float x = (float)Math.Sin(-i * delta);
                float y = (float)Math.Cos(-i * delta);
                mCircleVertices[i + 1].Position = new Vector3(x, y, 0);
                mCircleVertices[i + 1].Color = Color.Magenta;
                // Texture v is flipped because world y points up while texture rows run downward.
                mCircleVertices[i + 1].TextureCoordinate = new Vector2((x + 1) * 0.5f, 1.0f - (y + 1) * 0.5f);
            }
            mCircleVertices[NUM_CIRCLE_POINTS + 1] = mCircleVertices[1];

            // The same fan's triangles as a list, (0, i+1, i+2); the rectangle uses the first four.
            mFanIndices = new short[NUM_CIRCLE_POINTS * 3];
            for (int i = 0; i < NUM_CIRCLE_POINTS; i++)
            {
                mFanIndices[i * 3 + 1] = (short)(i + 1);
                mFanIndices[i * 3 + 2] = (short)(i + 2);
            }
        }

        //rectangle has texture coordinates
        private static void InitializeRectangle()
        {
            // A triangle fan around (0.5, 0), the centre of a unit rectangle spanning x 0..1 and y
            // -0.5..0.5. Its left edge sits on the origin so that scaling by length stretches it
            // from pa toward pb. Vertex 5 repeats vertex 1 to close the fan, and 4 triangles use
            // all 6 vertices.
            mRecVertex = new VertexPositionColorTexture[6];
            mRecVertex[0].Position = new Vector3(0.5f, 0.0f, 0);
            mRecVertex[0].TextureCoordinate = new Vector2(0.5f, 0.5f);
            mRecVertex[1].Position = new Vector3(0, 0.5f, 0);
            mRecVertex[1].TextureCoordinate = new Vector2(0f, 0f);
            mRecVertex[2].Position = new Vector3(0, -0.5f, 0);
            mRecVertex[2].TextureCoordinate = new Vector2(0f, 1f);
            mRecVertex[3].Position = new Vector3(1.0f, -0.5f, 0);
            mRecVertex[3].TextureCoordinate = new Vector2(1, 1);
            mRecVertex[4].Position = new Vector3(1.0f, 0.5f, 0);
            mRecVertex[4].TextureCoordinate = new Vector2(1, 0);
            for (int i = 0; i <= 4; i++)
                mRecVertex[i].Color = Color.DarkGoldenrod;
            mRecVertex[5] = mRecVertex[1];
        }

        virtual protected void InitializeWorld()
        { }
        virtual protected void DrawWorld()
        { }
        virtual protected void UpdateWorld()
        { }

        //draws the interior of the circle is centered
        public static void DrawCircle(Vector2 at, float radius, float rot,
            Color outsideColor, Color centerColor, string texName)
        {
            // The closing vertex is recolored too, so the last triangle shows no seam in the
            // outside color.
            for (int i = 1; i <= NUM_CIRCLE_POINTS + 1; i++)
            {
                mCircleVertices[i].Color = outsideColor;
            }
            mCircleVertices[0].Color = centerColor;

            sm_GraphicsAccess.SetXform(new Vector2(radius, radius), rot, at);
            sm_GraphicsAccess.EnableTexture(texName);
            sm_GraphicsAccess.GraphicsManager.GraphicsDevice.DrawUserIndexedPrimitives(
                PrimitiveType.TriangleList, mCircleVertices, 0, mCircleVertices.Length, mFanIndices, 0, NUM_CIRCLE_POINTS);
        }

        //draws the interior of the rectangle is centered
        public static void DrawRectangle(Vector2 pa, Vector2 pb, float edgeWidth,
            Color outsideColor, Color centerColor, string texName)
        {
            Vector2 v = pb - pa;
            float length = v.Length();
            // Segments shorter than 0.001 are skipped, since no direction can be found for them
            // and the divide would be unstable.
            if (length > 0.001f)
            {
                v /= length;
                float deg;

                // Acos gives 0 to 180 degrees, and a negative Y flips it, giving the full -180 to
                // 180 range. A direction of (0,-1) gives -90.
                deg = (float)Math.Acos(v.X);
                deg *= 180.0f / (float)Math.PI;
                if (v.Y < 0) deg = -deg;

                // Length stretches the unit rectangle along pa to pb. Edge width sets its
                // thickness across that line, centred on it.
                Vector2 scale = new Vector2(length, edgeWidth);
                for (int i = 1; i <= 5; i++)
                {
                    mRecVertex[i].Color = outsideColor;
                }
                mRecVertex[0].Color = centerColor;
                sm_GraphicsAccess.SetXform(scale, deg, pa);
                sm_GraphicsAccess.EnableTexture(texName);
                sm_GraphicsAccess.GraphicsManager.GraphicsDevice.DrawUserIndexedPrimitives(
                    PrimitiveType.TriangleList, mRecVertex, 0, mRecVertex.Length, mFanIndices, 0, NUM_RECTANGLE_POINTS);
            }
        }

        //overloaded method that draws the rectangle from a center, size and rotation
        public static void DrawRectangle(Vector2 center, float xWidth, float yHeight, float rot,
            Color outsideColor, Color centerColor, string texName)
        {
            for (int i = 1; i <= 5; i++)
            {
                mRecVertex[i].Color = outsideColor;
            }
            mRecVertex[0].Color = centerColor;
            // With pivot (0.5, 0), shifting X by 0.5 makes the pivot land on center. The rectangle
            // is centred there, and it scales and rotates about its own middle.
            center.X -= 0.5f;
            sm_GraphicsAccess.SetWorldXform(new Vector2(xWidth, yHeight), rot, center, new Vector2(0.5f, 0));
            sm_GraphicsAccess.EnableTexture(texName);
            sm_GraphicsAccess.GraphicsManager.GraphicsDevice.DrawUserIndexedPrimitives(
                PrimitiveType.TriangleList, mRecVertex, 0, mRecVertex.Length, mFanIndices, 0, NUM_RECTANGLE_POINTS);
        }

        //brings in top status
        public static void EchoToTopStatus(string msg)
        {
            sm_GraphicsAccess.m_TopStatus = msg;
        }

        //brings in bottom status
        public static void EchoToBottomStatus(string msg)
        {
            sm_GraphicsAccess.m_BottomStatus = msg;
        }

        //sets background color
        public static Color BackgroundColor
        {
            set { sm_GraphicsAccess.m_BackgroundColor = value; }
        }

        //sets background texture
        public static string BackgroundTexture
        {
            set { sm_GraphicsAccess.m_BackgroundTexture = value; }
        }

        //the following are defines helper function for the world limits
        public static Vector2 WorldMin
        { get { return sm_GraphicsAccess.m_WorldMin; } }

        public static Vector2 WorldMax
        { get { return sm_GraphicsAccess.m_WorldMax; } }

        /// <summary>
        /// The cue is handed to SoundManager together with its length in seconds.
        /// </summary>
        public static void PlayACue(float lengthInSec, string cueName)
        {
            SoundManager.PlaySound(lengthInSec, cueName);
        }
    }
}
