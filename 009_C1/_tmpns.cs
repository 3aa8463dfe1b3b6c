namespace C1.D2H.Plugins.Architecture.Interfaces { class _x1 {} }
namespace C1.D2H.Sandcastle.GUI.Controls.Dialogs { class _x2 {} }
namespace C1.D2H.Sandcastle.Xml.Matching { class _x3 {} }
namespace C1.D2H.Sandcastle.Text { class _x4 {} }
namespace C1.D2H.Sandcastle.Tools { class _x5 {} }
namespace GuiUtils { class _x6 {} }
