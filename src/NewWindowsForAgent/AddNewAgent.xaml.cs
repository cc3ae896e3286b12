/*
 * Agent-adding window that binds to a supplied view model and registers that model's image and
 * add-agent command bindings.
 */
using ExamTry.Patterns;
using System.Windows;

namespace ExamTry.NewWindowsForAgent
{
   
    public partial class AddNewAgent : Window
    {
        public AddNewAgent(ViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            CommandBindings.Add(viewModel.AddImageBinding);
            CommandBindings.Add(viewModel.AddAgentBinding);
        }
    }
}
