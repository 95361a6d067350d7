/*
 * Holds one plugin command: its name, the EventHandler to run, and flags and an image index that
 * say where it is shown. The constructors set every field, and the properties only read them, so a
 * Command cannot change after it is built.
 */
using System;

namespace Com.CalvaZa.RemotePayment.PluginInterface
{
    public class Command
    {
        string commandName;
        EventHandler handler;
        bool showInMenu;
        bool showOnTaskBar;
        bool showInContext;
        /// <summary>
        /// Stays -1 when the four-argument constructor is used, and showInContext then stays false.
        /// </summary>
        int imageIndex = -1;

        public Command(string commandName, EventHandler handler, bool showInMenu, bool showOnTaskBar)
        {
            this.commandName = commandName;
            this.handler = handler;
            this.showInMenu = showInMenu;
            this.showOnTaskBar = showOnTaskBar;
        }

        /// <summary>
        /// Runs the four-argument constructor first, then sets the context flag and image index.
        /// </summary>
        public Command(string commandName, EventHandler handler, bool showInMenu, bool showOnTaskBar, bool showInContext, int imageIndex)
            : this(commandName, handler, showInMenu, showOnTaskBar)
        {
            this.showInContext = showInContext;
            this.imageIndex = imageIndex;
        }

        public string CommandName
        {
            get { return commandName; }
        }

        public EventHandler Handler
        {
            get { return handler; }
        }

        public bool ShowInMenu
        {
            get { return showInMenu; }
        }

        public bool ShowOnTaskBar
        {
            get { return showOnTaskBar; }
        }

        public bool ShowInContext
        {
            get { return showInContext; }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
        }
    }
}
