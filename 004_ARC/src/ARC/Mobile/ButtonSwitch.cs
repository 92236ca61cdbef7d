using System;
using ARC.Mobile.DataClasses.Enum;
using System.ComponentModel;
using System.Net.Http;
using Xamarin.Forms;

namespace ARC.Mobile
{
    /// <summary>
    /// A grid containing  two CustomButton
    /// </summary>
    public class ButtonSwitch : Grid, INotifyPropertyChanged
    {
        private CustomButton left;
        private CustomButton right;

        private string leftText;
        private string rightText;

        private Command leftClick;
        private Command rightClick;

        private Color textColor;
        private Color backgroundColor;

        /// <summary>
        /// The left button
        /// </summary>
        public CustomButton Left { get => left; set => left = value; }
        /// <summary>
        /// The right button
        /// </summary>
        public CustomButton Right { get => right; set => right = value; }

        /// <summary>
        /// The text to display on the left side
        /// </summary>
        public string LeftText
        {
            get
            {
                return leftText;
            }
            set
            {
                leftText = value;
                OnPropertyChanged("LeftText");
            }
        }
        /// <summary>
        /// The text to display on the right side
        /// </summary>
        public string RightText
        {
            get
            {
                return rightText;
            }
            set
            {
                rightText = value;
                OnPropertyChanged("RightText");
            }
        }

        /// <summary>
        /// The Command to execute on click
        /// </summary>
        public Command LeftClick
        {
            get
            {
                return leftClick;
            }
            set
            {
                leftClick = value;
                OnPropertyChanged("LeftClick");
            }
        }
        /// <summary>
        /// The Command to execute on click
        /// </summary>
        public Command RightClick
        {
            get
            {
                return rightClick;
            }
            set
            {
                rightClick = value;
                OnPropertyChanged("RightClick");
            }
        }

        /// <summary>
        /// The color of the test to display
        /// </summary>
        public Color TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                textColor = value;
                OnPropertyChanged("TextColor");
            }
        }

        /// <summary>
        /// The background of the button. Secretly propagates to Right and Left.
        /// </summary>
        public Color ButtonBackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
                // Left and Right must be set before this runs, which the constructor guarantees.
                Left.BackgroundColor = value;
                Right.BackgroundColor = value;
            }
        }

        /// <summary>
        /// true if is Index 0, false if Index 1, or left or right button.
        /// </summary>
        public bool SelectedIndex
        {
            get
            {
                // Selection is read back from opacity: 0.5 on Left means the right button is
                // selected and returns true. Any other opacity reads as false.
                return Left.Opacity == 0.5 ? true : false;
            }
        }

        /// <summary>
        /// Event raised when a button has been selected
        /// </summary>
        public event Action<bool> Selected;

        /// <summary>
        /// Construct a new button switch with the left button selected.
        /// </summary>
        public ButtonSwitch()
        {
            //Initalize and style each grid child.
            Left = new CustomButton();
            Right = new CustomButton();

            // The texts are bound crosswise: Left shows RightText and Right shows LeftText.
            Left.SetBinding(Button.TextProperty, "RightText");

            Right.SetBinding(Button.TextProperty, "LeftText");

            // Commands are not crossed, so the Left button runs LeftClick and marks itself
            // selected.
            Left.SetBinding(Button.CommandProperty, "LeftClick");

            Right.SetBinding(Button.CommandProperty, "RightClick");

            Left.SetBinding(Button.TextColorProperty, "TextColor");

            Right.SetBinding(Button.TextColorProperty, "TextColor");


            Left.BindingContext = this;
            Right.BindingContext = this;

            ColumnSpacing = 0;

            Left.BorderRadius = 1;
            Right.BorderRadius = 1;

            // This throws if the "controlTextColor" resource is missing. The TextColor binding can
            // later replace this value.
            Left.TextColor = (Color)Application.Current.Resources["controlTextColor"];
            Right.TextColor = (Color)Application.Current.Resources["controlTextColor"];

            SetColumn(Right, 1);

           // Both default commands are replaced whenever a caller assigns LeftClick or RightClick,
           // and their opacity switching is lost with them.
           LeftClick = new Command(() => {
                leftclick();
            });

            RightClick = new Command(() =>
            {
                rightclick();
            });

            //Attach the children
            Children.Add(Left);
            Children.Add(Right);

            // The right button starts selected. Selected is still empty inside the constructor, so
            // no handler is called here.
            Left.Opacity = 0.5;
            Right.Opacity = 1;
            Selected?.Invoke(true);
        }

        private void rightclick()
        {
            // Right becomes active and Left is dimmed. Selected(true) agrees with SelectedIndex.
            Left.Opacity = 0.5;
            Right.Opacity = 1;
            Selected?.Invoke(true);
        }

        private void leftclick()
        {
            Right.Opacity = 0.5;
            Left.Opacity = 1;
            Selected?.Invoke(false);
        }
    }
}
