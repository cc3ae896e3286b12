using ExamTry.Patterns;
using System.Windows;

namespace ExamTry.NewWindowsForAgent
{
    
    public partial class AgentEdit : Window
    {
        public AgentEdit(ViewModel viewMode)
        {
            InitializeComponent();
            DataContext = viewMode;
            // Routed commands with no binding here report CanExecute false, so controls using them
            // stay disabled.
            CommandBindings.Add(viewMode.EditImageBinding);
            CommandBindings.Add(viewMode.SaveEditBinding);
            CommandBindings.Add(viewMode.RemoveEditBinding);
        }
    }
}
