using System.Collections.ObjectModel;

namespace Sytemex.V1.Controls
{
    public class ObservableCollectionAdv<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Удаляет сразу указанную порцию элементов, не генеря при этом пачку событий.
        /// </summary>
        /// <param name="index">Начальный индекс элемента в списке для удаления.</param>
        /// <param name="count">Количество удаляемых элементов начиная от указанного индекса.</param>
        public void RemoveRange(int index, int count)
        {
            #region Proper Code
            // Throws if a CollectionChanged handler is modifying the collection while it is being
            // notified.
            CheckReentrancy();

            // Using List<T>.[Insert/Remove]Range instead of a ton of calls to Collection<T>.[Insert/Remove]Item() 
            // or repeated individual list.[Insert/Remove] so we send just one Reset notification rather 
            // than n Add/Remove notifications and only raise the CollectionChanged event once rather than n times
            System.Collections.Generic.List<T> list = this.Items as System.Collections.Generic.List<T>;
            // Index and count are checked by List.RemoveRange, which throws
            // ArgumentOutOfRangeException if they are out of range.
            list.RemoveRange(index, count);
            // A single Reset is raised for the whole batch, so listeners must rebuild their view
            // rather than apply per-item changes.
            this.OnReset();
            #endregion
        }

        /// <summary>
        /// Добавляет сразу указанную порцию элементов, не генеря при этом пачку событий.
        /// Полезно при высоком быстродействии представления.
        /// </summary>
        /// <param name="index">Индекс элемента в коллекции, начиная с которого будут добавлены новые элементы.</param>
        /// <param name="collection">IEnumerable данные. Добавляемая порция в коллекцию.</param>
        public void InsertRange(int index, System.Collections.Generic.IEnumerable<T> collection)
        {
            CheckReentrancy();

            System.Collections.Generic.List<T> list = this.Items as System.Collections.Generic.List<T>;
            // The same checks apply here; a null collection makes List.InsertRange throw.
            list.InsertRange(index, collection);
            this.OnReset();
        }

        private void OnReset()
        {
            this.OnPropertyChanged("Count");
            // "Item[]" is the indexer property name that WPF bindings listen to for indexer
            // changes.
            this.OnPropertyChanged("Item[]");
            base.OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }

        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
