/*
 * A WPF view model for browsing, sorting, filtering, adding, editing and removing agents stored
 * through BaseConnect.BaseModel. The static agentsList is the master copy, and every sort or
 * filter rebuilds agentsCollection from it, then raises PropertyChanged for "GetAgents" so the
 * bound list reads the new collection. Because each rebuild starts from the full list, sort, text
 * filter and type filter do not combine: the last one applied wins. Routed commands reach their
 * handlers only once the view adds the public CommandBinding fields to an element's
 * CommandBindings. The edit commands act on GetAgent, which must be set first, while the add
 * command builds an agent from the add* properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace ExamTry.Patterns
{
    public class ViewModel: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Loaded once when the type is first used; every sort and filter restarts from this
        /// list, so the add and remove commands put the agents they save into it or take them out.
        /// </summary>
        public static List<Agent> agentsList = BaseConnect.BaseModel.Agent.ToList();

        /// <summary>
        /// Each sort or filter replaces this collection instead of changing it, so the view only
        /// sees the result through the "GetAgents" notification.
        /// </summary>
        private ObservableCollection<Agent> agentsCollection = new ObservableCollection<Agent>(agentsList);

        public ObservableCollection<Agent> GetAgents
        {
            get => agentsCollection;
            
        }

        private int indexOrderBy = -1;

        /// <summary>
        /// A write-only property: 0 sorts ascending and 1 descending. Any other value leaves the
        /// chosen key's list in its original order.
        /// </summary>
        public int GetIndexOrderBy
        {
            set
            {
                indexOrderBy = value;
                // Changing the direction re-runs the sort with the key already chosen, so changing
                // either selector re-sorts on its own.
                SortAgent();
                PropertyChanged(this, new PropertyChangedEventArgs("GetAgents"));
            }
        }
        
        private int indexSort = -1;

        public int GetIndexSort
        {
            set
            {
                indexSort = value;
                SortAgent();
                PropertyChanged(this, new PropertyChangedEventArgs("GetAgents"));
            }
        }
        /// <summary>
        /// The key comes from indexSort (0 Title, 1 GetProductionSale, 2 Priority) and the
        /// direction from indexOrderBy. For example, indexSort 1 with indexOrderBy still -1 matches
        /// neither if, so the result is an unsorted copy of agentsList. The initial -1 and any
        /// other index fall to default.
        /// </summary>
        private void SortAgent()
        {
            // Starting from the full list drops any text or type filter that was in effect.
            agentsCollection = new ObservableCollection<Agent>(agentsList);
            switch (indexSort)
            {
                case 0:
                    if (indexOrderBy == 0)
                    {
                        agentsCollection = new ObservableCollection<Agent>(agentsCollection.OrderBy(x => x.Title).ToList());
                    }
                    if (indexOrderBy == 1)
                    {
                        agentsCollection = new ObservableCollection<Agent>(agentsCollection.OrderByDescending(x => x.Title).ToList());
                    }
                    break;
                case 1:
                    if (indexOrderBy == 0)
                    {
                        agentsCollection = new ObservableCollection<Agent>(agentsCollection.OrderBy(x => x.GetProductionSale).ToList());
                    }
                    if (indexOrderBy == 1)
                    {
                        agentsCollection = new ObservableCollection<Agent>(agentsCollection.OrderByDescending(x => x.GetProductionSale).ToList());
                    }
                    break;
                case 2:
                    if (indexOrderBy == 0)
                    {
                        agentsCollection = new ObservableCollection<Agent>(agentsCollection.OrderBy(x => x.Priority).ToList());
                    }
                    if (indexOrderBy == 1)
                    {
                        agentsCollection = new ObservableCollection<Agent>(agentsCollection.OrderByDescending(x => x.Priority).ToList());
                    }
                    break;
                default:
                    agentsCollection = new ObservableCollection<Agent>(agentsList);
                    break;
            }
        }

        private string textForSort;
        public string SetTextForSort
        {
            set
            {
                textForSort = value;
                TextSort();
                PropertyChanged(this, new PropertyChangedEventArgs("GetAgents"));
            }
        }
        
        /// <summary>
        /// string.Contains is ordinal and case-sensitive, so a title matches only with the same
        /// casing. An empty string matches every agent.
        /// </summary>
        private void TextSort()
        {
            agentsCollection = new ObservableCollection<Agent>(agentsList);
            agentsCollection = new ObservableCollection<Agent>(agentsCollection.Where(x => x.Title.Contains(textForSort)).ToList());
        }
        /// <summary>
        /// Holds the selected combo position plus one, or -1 before any selection.
        /// </summary>
        private int indexTypeAgent = -1;
        /// <summary>
        /// Keeps the agents whose AgentTypeID equals indexTypeAgent, unless that value equals the
        /// count of GetTypeAgent, which is the trailing "Все типы" entry. For example, with three
        /// types the list has four entries, and choosing position 3 gives 4, which restores all
        /// agents. Choosing position 0 gives 1 and keeps agents with type ID 1.
        /// </summary>
        private void TypeSort()
        {
            agentsCollection = new ObservableCollection<Agent>(agentsList);
            agentsCollection = new ObservableCollection<Agent>(agentsCollection.Where(x => x.AgentTypeID == indexTypeAgent).ToList());
            if (GetTypeAgent.Count == indexTypeAgent)
            {
                agentsCollection = new ObservableCollection<Agent>(agentsList);
            }
        }
        /// <summary>
        /// Queries the database on every get, so each call in TypeSort reads the type table again.
        /// </summary>
        public List<string> GetTypeAgent
        {
            get
            {

                List<string> tmp = new List<string>();
                foreach (var item in BaseConnect.BaseModel.AgentType.ToList())
                {
                    tmp.Add(item.Title);
                }
                // Must stay last, since TypeSort recognises it by an index equal to Count.
                tmp.Add("Все типы");
                return tmp;

            }

        }
        public int GetTypeIndex
        {
            set
            {
                // Shifts the zero-based combo position to the one-based value that TypeSort
                // compares with AgentTypeID and with the list count.
                indexTypeAgent = value + 1;
                TypeSort();
                PropertyChanged(this, new PropertyChangedEventArgs("GetAgents"));
            }
        }
        
        public RoutedCommand EditImageCommand { get; set; } = new RoutedCommand();
        public RoutedCommand SaveEditCommand { get; set; } = new RoutedCommand();
        public RoutedCommand RemoveCommand { get; set; } = new RoutedCommand();
        public RoutedCommand addImage { get; set; } = new RoutedCommand();
        public RoutedCommand AddAgentCommand { get; set; } = new RoutedCommand();

        private Agent agentForEdit;

        /// <summary>
        /// The agent picked for editing. The image, save and remove handlers all read it, and they
        /// assume it is not null.
        /// </summary>
        public Agent GetAgent
        {
            get
            {
                return agentForEdit;
            }
            set
            {
                agentForEdit = value;
            }
        }

        /// <summary>
        /// Logo is stored as a relative path beginning with a slash, such as the "/agents/" form
        /// set by the image command, so appending it to the current directory gives a full file
        /// path.
        /// </summary>
        public string GetImageForEdit
        {
            get
            {
                return Environment.CurrentDirectory + GetAgent.Logo;
            }
        }

        public CommandBinding EditImageBinding;
        public CommandBinding SaveEditBinding;
        public CommandBinding RemoveEditBinding;
        public CommandBinding AddImageBinding;
        private Agent addAgent;
        public CommandBinding AddAgentBinding;

        /// <summary>
        /// Pairs each routed command with its handler.
        /// </summary>
        public ViewModel()
        {
            AddImageBinding = new CommandBinding(addImage);
            AddImageBinding.Executed += AddImageBinding_Executed;


            AddAgentBinding = new CommandBinding(AddAgentCommand);
            AddAgentBinding.Executed += AddAgentBinding_Executed;

            EditImageBinding = new CommandBinding(EditImageCommand);
            EditImageBinding.Executed += EditImageBinding_Executed;

            SaveEditBinding = new CommandBinding(SaveEditCommand);
            SaveEditBinding.Executed += SaveEditBinding_Executed;

            RemoveEditBinding = new CommandBinding(RemoveCommand);
            RemoveEditBinding.Executed += RemoveEditBinding_Executed;

            
        }        

        /// <summary>
        /// Sets Logo to "/agents/" plus the picked file name before copying the file into that
        /// folder under the current directory. Any copy failure, such as a file of the same name
        /// already being there, is ignored, and Logo still names that file. The new Logo reaches
        /// the database only when the save command runs.
        /// </summary>
        private void EditImageBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {

                GetAgent.Logo = "/agents/";
                GetAgent.Logo += openFileDialog.SafeFileName;
                try
                {
                    File.Copy(openFileDialog.FileName, Environment.CurrentDirectory + GetAgent.Logo);
                }
                catch (Exception)
                {
                }
                PropertyChanged(this, new PropertyChangedEventArgs("GetImageForEdit"));
            }

        }

        private void SaveEditBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // SaveChanges writes every pending change tracked by the shared context, not only
            // those made to GetAgent.
            BaseConnect.BaseModel.SaveChanges();
            System.Windows.MessageBox.Show("Успешно сохранено");
            // Raising the notification makes the view reload the image through GetImageForEdit
            // after the save.
            PropertyChanged(this, new PropertyChangedEventArgs("GetImageForEdit"));
        }

        private void RemoveEditBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The agent is deleted and saved first, then dropped from agentsList and the shown
            // collection, so a later sort or filter cannot bring it back.
            BaseConnect.BaseModel.Agent.Remove(GetAgent);
            BaseConnect.BaseModel.SaveChanges();
            agentsList.Remove(GetAgent);
            agentsCollection.Remove(GetAgent);
            System.Windows.MessageBox.Show("Успешно удалено");
        }

        public string addTitle { get; set; }
        public int addAgentTypeIndex { get; set; }
        public string addAddress { get; set; }
        public string addINN { get; set; }
        public string addKPP { get; set; }
        public string addDirectorName { get; set; }
        public string addPhone { get; set; }
        public string addEmail { get; set; }
        public string addLogo { get; set; }
        
        public int addPriority { get; set; }

        /// <summary>
        /// Gives the same titles as GetTypeAgent but without "Все типы", so a selected position
        /// plus one lines up with the type IDs used in AddAgentBinding_Executed.
        /// </summary>
        public List<string> GetTypeAgentForAdd
        {
            get
            {
                List<string> tmp = new List<string>();
                foreach (var item in BaseConnect.BaseModel.AgentType.ToList())
                {
                    tmp.Add(item.Title);
                }
                return tmp;
            }
        }
        public string GetImageForAdd
        {
            get
            {
                return Environment.CurrentDirectory + addLogo;
            }
        }

        /// <summary>
        /// Copies the add* properties into a new Agent, saves it, and then appends it to both
        /// lists. Appending places it at the end of the shown collection, whatever sort or filter
        /// is active, until the next rebuild.
        /// </summary>
        private void AddAgentBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            addAgent = new Agent();
            addAgent.Address =  addAddress;
            addAgent.Title = addTitle;
            addAgent.INN = addINN;
            addAgent.KPP = addKPP;
            addAgent.DirectorName = addDirectorName;
            addAgent.Phone = addPhone;
            addAgent.Email = addEmail;
            addAgent.Logo = addLogo;
            addAgent.Priority= addPriority;
            // The combo's index is zero-based; as in GetTypeIndex, type IDs run from 1.
            addAgent.AgentTypeID = addAgentTypeIndex + 1;
            BaseConnect.BaseModel.Agent.Add(addAgent);
            BaseConnect.BaseModel.SaveChanges();
            agentsList.Add(addAgent);
            agentsCollection.Add(addAgent);
            System.Windows.MessageBox.Show("Пользователь добавлен");
        }

        /// <summary>
        /// Works like the edit image handler, but it writes to addLogo and notifies GetImageForAdd.
        /// The agent itself is not saved until the add command runs.
        /// </summary>
        private void AddImageBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {

                addLogo = "/agents/";
                addLogo += openFileDialog.SafeFileName;
                try
                {
                    File.Copy(openFileDialog.FileName, Environment.CurrentDirectory + addLogo);
                }
                catch (Exception)
                {
                }
                PropertyChanged(this, new PropertyChangedEventArgs("GetImageForAdd"));
            }
        }
        
    }
}
