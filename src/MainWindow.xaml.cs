/*
 * Main window code-behind. It sets one ViewModel as the data context and hands that same instance
 * to the add and edit agent dialogs, so they work on the window's state.
 */
using ExamTry.NewWindowsForAgent;
using ExamTry.Patterns;
using System.Windows;

namespace ExamTry
{
    public partial class MainWindow : Window
    {
        private ViewModel viewModel = new ViewModel();

        public MainWindow()
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void AddAgent_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the add dialog closes.
            new AddNewAgent(viewModel).ShowDialog();
        }

        private void EditAgent_Click(object sender, RoutedEventArgs e)
        {
            // Editing needs a selected agent. Without one, a message is shown and no dialog opens.
            if (viewModel.GetAgent == null)
            {
                MessageBox.Show("Выберите агента");
                return;
            }
            new AgentEdit(viewModel).ShowDialog();
            // Agent raises no change events, so edited rows are read again.
            AgentsList.Items.Refresh();
        }
    }
}
