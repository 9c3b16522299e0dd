/*
 * Lists the products of one project's bill of materials and keeps a project total in step with
 * them. The constructor loads the products from the query service, wraps each in a ProductListItem
 * that holds a back reference to this view model, and then sums their prices. Each later
 * PricePerItem change on an item calls Calculate again, so TotalOfProject and its binding update.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.Bom
{
    public class BomViewModel : WorkspaceViewModel
    {
        private ObservableCollection<ProductListItem> _products = new ObservableCollection<ProductListItem>();
        private double _totalOfProject;

        public BomViewModel(ICalculationQueryService calculationQueryService, string projectId)
        {
            // While this collection is being built, each item's PricePerItem setter already calls
            // Calculate, but Products still holds the empty initial collection, so those calls
            // yield 0.
            Products = new ObservableCollection<ProductListItem>(calculationQueryService.GetProductsForBom(projectId)
                .Select(x => new ProductListItem(this, x)));
            // Needed because the totals computed during construction ran against the empty
            // collection; this sum covers every loaded item.
            Calculate();
        }

        public ObservableCollection<ProductListItem> Products
        {
            get { return _products; }
            set
            {
                _products = value;
                OnPropertyChanged("Products");

            }
        }

        public double TotalOfProject
        {
            get { return _totalOfProject; }
            set { _totalOfProject = value; OnPropertyChanged("TotalOfProject"); }
        }

        public void Calculate()
        {
            // Sum over an empty collection gives 0. Example: items of 2 × 5.0 and 3 × 1.5 give
            // 10.0 + 4.5 = 14.5.
            TotalOfProject = _products.Sum(productListItem => productListItem.TotalPrice);
        }

        public override System.Collections.Generic.List<ButtonGroupViewModel> GetButtonGroups()
        {
            // The single button runs CloseCommand under the label "Save".
            return new System.Collections.Generic.List<ButtonGroupViewModel>
            {
                new ButtonGroupViewModel("Actions",
                    new System.Collections.Generic.List<ButtonViewModel>
                    {
                        new ButtonViewModel(CloseCommand, @"/Report-Viewer;component/Resources/OK64.png", "Save", System.Windows.Visibility.Visible),
                    })
            };
        }
    }

    public class ProductListItem : WorkspaceViewModel
    {
        private readonly BomViewModel _viewModel;
        private double _pricePerItem;

        public ProductListItem(BomViewModel bomViewModel, CalcProductBomDTO productDTO)
        {
            _viewModel = bomViewModel;
            ProductName = productDTO.Name;
            Count = productDTO.Count;
            PricePerItem = productDTO.PricePerItem;
            CategoryName = productDTO.CategoryName;

        }

        public string ProductName { get; set; }
        public int Count { get; set; }

        public string CategoryName { get; set; }

        public double PricePerItem
        {
            get { return _pricePerItem; }
            // Raises TotalPrice, which is derived from this price, and then refreshes the owner's
            // total, so _viewModel must already be set when PricePerItem is first assigned, as the
            // constructor does.
            set { _pricePerItem = value; OnPropertyChanged("TotalPrice");
                _viewModel.Calculate();
            }
        }

        public double TotalPrice => PricePerItem * Count;
    }
}
