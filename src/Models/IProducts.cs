/*
 * Read operations on ads, bound to productsRepository; editProduct fetches a single ad by id.
 */
using System.Collections.Generic;
using System.Web;

namespace Virssa.Models
{
    public interface IProducts
    {
        List<ad> productList();

        List<ad> userProductList(int id);

        List<ad> productListAfterSearch(string item);

        ad editProduct(int id);
    }
}
