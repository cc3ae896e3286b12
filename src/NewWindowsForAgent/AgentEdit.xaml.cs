/*
 * Agent-editing window that binds to a supplied view model and registers that model's image, save
 * and remove command bindings on itself.
 */
using ExamTry.Patterns;
using System.Windows;

namespace ExamTry.NewWindowsForAgent
{
    
    public partial class AgentEdit : Window
    {
        public AgentEdit(ViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            CommandBindings.Add(viewModel.EditImageBinding);
            CommandBindings.Add(viewModel.SaveEditBinding);
            CommandBindings.Add(viewModel.RemoveEditBinding);
        }
    }
}
