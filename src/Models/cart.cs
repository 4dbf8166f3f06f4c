/*
 * One cart row per added item. user names the owner, and Id holds the copied product key.
 */
namespace CytaLin.Models
{
    using System;
    
public partial class cart
{

    public int Id { get; set; }

    public string user { get; set; }

    public string Product { get; set; }

    public string ProductType { get; set; }

    public Nullable<double> Price { get; set; }

    public string image { get; set; }

}

}
